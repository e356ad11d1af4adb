// truncate a string
public class TruncateLongString
{
	public TruncateLongString ()
	{
	}

	private static readonly string suffex = "....";

	public static string Format(string str, int maxLength = 10){
		if (str == null) { return null;}

		// Longer strings keep their first maxLength characters plus four dots, e.g. "abcdefghijkl"
		// gives "abcdefghij....".
		return str.Length <= maxLength ? str : str.Substring(0, maxLength) + suffex;
	}


}
