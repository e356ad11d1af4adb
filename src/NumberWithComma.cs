/// <summary>
/// Groups digits by thousands using the current culture, e.g. 1234567 becomes "1,234,567" with a
/// comma separator.
/// </summary>
public class NumberWithComma
{
	public NumberWithComma ()
	{
	}
	
	public static string Format(long value)
	{
		return value.ToString("#,##0");
	}
}
