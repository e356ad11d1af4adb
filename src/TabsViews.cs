/*
 * Holds button handlers for the tab bar. onHomeSceneShow loads the Home scene synchronously with
 * SceneManager.LoadScene, which replaces the currently loaded scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TabsViews : MonoBehaviour {

	public TabsViews () {
	}

	public void onHomeSceneShow() {
		SceneManager.LoadScene ("Home");
	}

	public void onGamesSceneShow() {
	}

	public void onUserProfileSceneShow() {
	}

	public void onIAPSceneShow() {
	}

	public void onSettingSceneShow() {
	}

	public void onGameplaySceneShow() {
	}

	public void onBackClicked() {
	}
}
