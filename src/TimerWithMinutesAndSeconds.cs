/*
 * Formats seconds as total minutes and seconds with hours folded in, e.g. 3725 gives "62 : 05";
 * whole days are dropped.
 */
using System;
public class TimerWithMinutesAndSeconds
{
	public TimerWithMinutesAndSeconds ()
	{
	}

	public static string Format(long value){
		TimeSpan timeToDisplay = TimeSpan.FromSeconds(value);
		string timeToDisplayString = string.Format("{0:D2} : {1:D2}", timeToDisplay.Hours * 60 + timeToDisplay.Minutes, 
			timeToDisplay.Seconds);
		
		return timeToDisplayString;
	}
}
