/*
 * Shows or hides this panel's GameObject.
 */
using UnityEngine;

public class ChooseYourTunesPanelView : MonoBehaviour {


	public void enable() {
		gameObject.SetActive (true);
	}

	public void disable() {
		gameObject.SetActive (false);
	}

	public void onBrowseClicked() {
	}

}
