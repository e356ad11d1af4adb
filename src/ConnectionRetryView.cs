/*
 * Keeps one retry prompt alive across scene loads. Awake hides it and wires the button,
 * enableRetryView shows it, isEnabled reports whether it is showing, and a tap hands control to
 * NetworkManager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prompt shown when reconnecting has failed: its retry button asks NetworkManager to try
/// again.
/// </summary>
public class ConnectionRetryView : MonoBehaviour {

    public static ConnectionRetryView instance;

    public GameObject retryViewPanel;
    public Button retryButton;

    void Awake () {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy (gameObject);
        }
        DontDestroyOnLoad (gameObject);
        retryViewPanel.SetActive (false);
        retryButton.onClick.AddListener (onRetryClicked);
    }

    public void enableRetryView () {
        retryViewPanel.SetActive (true);
    }

    public bool isEnabled () {
        return retryViewPanel.activeSelf;
    }

    private void onRetryClicked () {
        // The prompt is hidden before the retry starts, so it is closed while NetworkManager tries
        // again.
        retryViewPanel.SetActive (false);
        NetworkManager.instance.onRetryPressed ();
    }
}
