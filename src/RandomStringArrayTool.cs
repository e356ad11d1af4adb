/*
 * Returns a new array with the input strings in random order. Each string is paired with a random
 * int key from one shared Random, and the pairs are sorted by key; the input array itself is left
 * as it was.
 */
using System;
using System.Linq;
using System.Collections.Generic;

internal static class RandomStringArrayTool
{
	private static readonly Random _random = new Random();

	public static string[] RandomizeStrings(string[] arr)
	{
		List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
		foreach (string s in arr)
			list.Add(new KeyValuePair<int,string>(_random.Next(), s));
		var sorted = from item in list orderby item.Key select item;
		string[] result = new string[arr.Length];
		int index = 0;
		foreach (KeyValuePair<int, string> pair in sorted)
		{
			result[index] = pair.Value;
			index++;
		}
		return result;
	}
}
