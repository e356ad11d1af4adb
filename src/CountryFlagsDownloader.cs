using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Persistent singleton holding flag sprites keyed by sprite name.
/// </summary>
public class CountryFlagsDownloader : MonoBehaviour {

	public static CountryFlagsDownloader instance;

	Dictionary<string, Sprite> dictSprites;

	void Awake () {
		//Check if instance already exists
		if (instance == null) {
			
			instance = this;
		}
		//If instance already exists and it's not this:
		else if (instance != this) {
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a CountryFlagsDownloader.
			Destroy (gameObject);
		}

		// This runs even on a duplicate that is being destroyed, so the flags are loaded again
		// there.
		LoadAllCountryFlags ();

		//Sets this to not be destroyed when reloading scene
		DontDestroyOnLoad (gameObject);
	}

	void LoadAllCountryFlags() {
		dictSprites = new Dictionary<string, Sprite> ();
		var sprites = Resources.LoadAll<Sprite> ("flags");
		foreach (var item in sprites) {
			// Add throws on a repeated sprite name, which stops loading of the flags after it.
			dictSprites.Add (item.name, item);
		}
	}

	public Sprite getCountrySprite(string countryCode) {
		try{
			// A missing key, or a null key, returns null instead of throwing.
			return dictSprites [countryCode];
		}catch{
			return null;
		}
	}
}
