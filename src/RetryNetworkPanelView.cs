using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// disable only sets a flag that Update applies to the GameObject's active state; enable also activates it directly.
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
		this.gameObject.SetActive (true);
	}

	public void disable() {
		this.doEnable = false;
	}

	void Update() {
		this.gameObject.SetActive (this.doEnable);
	}


}
