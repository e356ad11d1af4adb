/*
 * Keeps a single AnimationManager alive across scene loads and sets its lobby animation flag to
 * true whenever Awake runs.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {
	public static AnimationManager instance = null;
	public bool isLobbyViewAnimation;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        isLobbyViewAnimation = true;
    }
}
