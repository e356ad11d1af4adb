using UnityEngine;

/// <summary>
/// Starts the Branch session and publishes the deep link that opened the app (BRANCH_DEEP_LINK),
/// whose identifier tells an invite to a table from an app invite.
/// </summary>
public class BranchIO : MonoBehaviour {

    public static BranchIO instance;

    void Awake () {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy (gameObject);
        }
        DontDestroyOnLoad (gameObject);
    }

    public void Init () {
        Branch.initSession (onBranchSessionStarted);
    }

    private void onBranchSessionStarted (BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error) {
        if (error != null) {
            Debug.LogError ("Branch session error " + error);
            return;
        }
        PubSub.Broadcast (PubSubSubscriptionsType.BRANCH_DEEP_LINK, new BranchDeepLinkModel (universalObject.canonicalIdentifier));
    }
}
