/*
 * Holds the server's ads setting string, plus a local flag recording whether an ad was shown.
 */
using Newtonsoft.Json;
using UnityEngine;

[System.Serializable]
public class AdsModel {

	[JsonProperty("ads")]
	public string ads;

	public bool isAdShown = false;
}
