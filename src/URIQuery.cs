using System;
using System.Collections.Specialized;
using UnityEngine;

/**
 * Parse string and seperate the query parameter
 */
public class URIQuery : MonoBehaviour {

	public URIQuery() {}

	/**
	 * Get Query param from the string otherwise null, feeds it to nameValueColletion which is has query parameter with key and pair value,
	 * @param queryString - this should be in format , e.g. "/canvas_core/?utm_id=1&campaign_id=000&action=initial_load&value=555&guest=true&deep_web_link=1&device=Android";
	 * @return NameValueCollection hash map which contains all the queries 
	 */
	public static NameValueCollection getToNameValueCollection(string queryString)
	{
		NameValueCollection nameValueCollection = new NameValueCollection ();
		
		//Split the string into parameters and store in an array param 
		string[] queryParams = queryString.Split('&');
		foreach (string queryParam in queryParams)
		{
			string[] keyValuePairs = queryParam.Split('=');
			if (keyValuePairs.Length > 1)
			{
				// trp off ? and " " (mobile post fix ?)
				string keyString = keyValuePairs [0].Substring (keyValuePairs [0].LastIndexOf ('?') + 1).Trim (new char[]{ '?',' '});  
				// trp space
				string valueString = keyValuePairs [1].Trim ();

				nameValueCollection.Add (keyString, valueString);
			}
		}

		return nameValueCollection;
	}
}
