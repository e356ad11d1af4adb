/*
 * Shows or hides the congratulation panel's GameObject; it also holds the won-value text, avatar
 * image and default sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class CongratulationPanelView : MonoBehaviour {

	public Text wonValueText;
	public Image avatarImage;
	public Sprite defaultSprite;

	public void enable() {
		gameObject.SetActive (true);
	}

	public void disable() {
		gameObject.SetActive (false);
	}

	public void onFacebookShareClicked() {
	}
}
