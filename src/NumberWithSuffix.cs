/*
 * Values up to 99999 are shown in full with commas; larger ones are floored to one decimal and
 * given a thousands-power letter.
 */
using System;
public class NumberWithSuffix
{
	public NumberWithSuffix ()
	{
	}
	
	private static readonly string[] suffix =
		new[] { String.Empty, "K", "M", "G", "T", "P", "E", "Z", "Y" };

	public static string Format(long value)
	{
		// truncate the suffice after 1 decimal
		int sufIndex = (Convert.ToString(value).Length - 1) / 3;
		// 1234567 has 7 digits, so the index is (7-1)/3 = 2; dividing by 1000^2 gives 1.234567,
		// which floors to 1.2 and returns "1.2M".
		double pow = Math.Pow(1000,sufIndex);
		double tempVal = (value/pow);
		double finalVal = Floor(tempVal,1);
		
		if(value <= 99999)
		{
			return value.ToString("#,##0");
		}
		
		return finalVal +  suffix[sufIndex];
	}
	
	// floor a value to a specific decimal point
	private static double Floor(double d, int decimals)
	{
		return (Math.Floor(d * Math.Pow(10,decimals)) / Math.Pow(10,decimals));
	}
}
