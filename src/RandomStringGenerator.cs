/*
 * Builds a string of the given length, each character picked independently from uppercase letters
 * and digits by a shared static Random.
 */
using System;
using System.Linq;

public class RandomStringGenerator
{
	private static Random random = new Random();
	public static string RandomString(int length)
	{
		const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		return new string(Enumerable.Repeat(chars, length)
			.Select(s => s[random.Next(s.Length)]).ToArray());
	}
}
