using System;
public class NumberWithAlphabet
{
	public NumberWithAlphabet ()
	{
	}

	private static readonly string[] suffix =
		new[] { String.Empty, "K", "M", "G", "T", "P", "E", "Z", "Y" };

	/// <summary>
	/// Always uses a suffix, e.g. 1500 gives 1.5K, while 999 stays 999.
	/// </summary>
	public static string Format(long value){
		// truncate the suffice after 1 decimal
		int sufIndex = (Convert.ToString(value).Length - 1) / 3;
		double pow = Math.Pow(1000,sufIndex);
		double tempVal = (value/pow);
		double finalVal = Floor(tempVal,1);
		
		return finalVal +  suffix[sufIndex];
	}

	// floor a value to a specific decimal point
	private static double Floor(double d, int decimals)
	{
		return (Math.Floor(d * Math.Pow(10,decimals)) / Math.Pow(10,decimals));
	}
}
