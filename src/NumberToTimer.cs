/*
 * Formats a count of seconds as zero-padded hours, minutes and seconds, e.g. 3725 gives "01 : 02 :
 * 05"; whole days are dropped from the hours.
 */
using System;
public class NumberToTimer
{
	public NumberToTimer ()
	{
	}
	public static string Format(long value)
	{
		TimeSpan timeToDisplay = TimeSpan.FromSeconds(value);
		string timeToDisplayString = string.Format("{0:D2} : {1:D2} : {2:D2}", timeToDisplay.Hours, 
			timeToDisplay.Minutes, timeToDisplay.Seconds, timeToDisplay.Milliseconds);
		
		return timeToDisplayString;
	}
}
