/// <summary>
/// Raises number to the next multiple of nearestTen, e.g. RoundUp(10, 23) gives 10 - 3 + 23 = 30.
/// </summary>
public class RoundToNearestMultiple
{
	public RoundToNearestMultiple(){}

	public static long RoundUp(long nearestTen, long number)
	{
		return nearestTen - (number % nearestTen) + number;
	}
}
