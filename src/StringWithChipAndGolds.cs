/// <summary>
/// Describes chip and gold amounts, e.g. (1500, 3) gives "1,500 chips &amp; 3 golds". Only chips
/// are comma-grouped, a null amount is left out, and two nulls return null.
/// </summary>
public class StringWithChipAndGolds
{
	public StringWithChipAndGolds ()
	{
	}

	public static string Format(long? chips, long? golds){


		if (chips != null && golds != null) {
			string a = NumberWithComma.Format ((long)chips) + " chips & " + (long)golds + " golds";
			return a;
		} else if(chips != null && golds == null) {
			string a = NumberWithComma.Format ((long)chips) + " chips" ;
			return a;
		}else if(chips == null && golds != null) {
			string a = (long)golds + " golds";
			return a;
		}

		return null;

	}
}
