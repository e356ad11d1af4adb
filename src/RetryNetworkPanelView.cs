using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// enable and disable only set a flag; Update applies it to the GameObject's active state.
/// </summary>
public class RetryNetworkPanelView : MonoBehaviour {

	public GameObject gameobj;

	private bool doEnable = false;


	public RetryNetworkPanelView () {
	}

	void Awake() {
		gameobj = this.gameObject;
	}

	public void enable() {
		this.doEnable = true;
	}

	public void disable() {
		this.doEnable = false;
	}

	void Update() {
		this.gameObject.SetActive (this.doEnable);
	}


}
