/// <summary>
/// Returns only the English ordinal suffix: 21 gives "st", and 112 gives "th" through the 11–13
/// check. A negative value returns the number's own text, and null gives "th".
/// </summary>
public class NumberToOrdinal
{
	public NumberToOrdinal ()
	{
	}

	public static string Format(long? value){
		if (value < 0) {
			return value.ToString ();
		}

		switch (value % 100) {
		case 11:
		case 12:
		case 13:
			return "th";
		}

		switch (value % 10) {
		case 1:
			return "st";
		case 2:
			return "nd";
		case 3:
			return "rd";
		default:
			return "th";
		}
	}


}
