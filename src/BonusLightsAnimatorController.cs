/*
 * Cycles the claim-bonus image through a sprite array once per second as the "next bonus" light
 * effect, or plays the Animator's "ClaimBonus" state. The isInvoked flag keeps the repeating timer
 * from starting twice, and each mode restores the default sprite first.
 */
using UnityEngine;

public class BonusLightsAnimatorController : MonoBehaviour {

	public UnityEngine.UI.Image claimBonusImage;
	public Sprite defaultSpriteImage;
	public int index = 0;
	public Sprite [] lightsSingleSpriteArray;
	bool isInvoked = true;
	Animator animator {
		get {
			return GetComponent<Animator>();
		}
	}

	public void enableNextBonusLightsAnimation() {
		if (isInvoked) {
			setDefaultImage ();
			disableClaimBonusLightsAnimation ();
			InvokeRepeating ("enableSingleLights", 0f, 1f);
			isInvoked = false;
		}
	}

	void disableNextBonusLightsAnimation() {
		index = 0 ;
		CancelInvoke ("enableSingleLights");
		isInvoked = true;
	}

	public void enableClaimBonusLightsAnimation() {
		setDefaultImage ();
		disableNextBonusLightsAnimation ();
		animator.Play("ClaimBonus");
	}

	void disableClaimBonusLightsAnimation() {
		index = 0 ;
	}

	void enableSingleLights() {
		// The index wraps to 0 past the last sprite. With three sprites it goes 1, 2, 0, 1, and so
		// on. Because index starts at 0 and the first call fires at once, sprite 1 is shown first.
		index = index < lightsSingleSpriteArray.Length-1 ? index + 1 : 0;
		claimBonusImage.sprite = lightsSingleSpriteArray[index];
	}

	void setDefaultImage() {
		claimBonusImage.sprite = defaultSpriteImage;
	}
}
