/*
 * Hashes a string's UTF-8 bytes with SHA-1 and returns the 20-byte digest as 40 lowercase hex
 * characters, two per byte through the "x2" format.
 */
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public class SHA1Utils
{
	public SHA1Utils(){}

	public static string SHA1HashStringForUTF8String(string s)
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);

		var sha1 = System.Security.Cryptography.SHA1.Create();
		byte[] hashBytes = sha1.ComputeHash(bytes);

		return HexStringFromBytes(hashBytes);
	}

	public static string HexStringFromBytes(byte[] bytes)
	{
		var sb = new StringBuilder();
		foreach (byte b in bytes)
		{
			var hex = b.ToString("x2");
			sb.Append(hex);
		}
		return sb.ToString();
	}
}
