using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the Branch session and publishes the deep link that opened the app (BRANCH_DEEP_LINK),
/// whose identifier tells an invite to a table from an app invite. It also reads the player's
/// referral credits from Branch.
/// </summary>
public class BranchIO : MonoBehaviour {

    public static BranchIO instance;

    /// <summary>
    /// The Branch credit buckets the game server redeems: credits for inviting, credits for being
    /// invited, and the default bucket.
    /// </summary>
    private static readonly string[] creditBuckets = { "referring_users", "referred_acting_users", "default" };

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

    /// <summary>
    /// Loads the referral credits of each bucket from Branch into mainModel.branchRedeemPointsModel
    /// and publishes them (USER_CREDITS_REDEEM). Only buckets with credits are listed. It uses no
    /// component state, so callers may also run it on a new BranchIO.
    /// </summary>
    public void GetReferredUserCreditAmount () {
        Branch.loadRewards (onRewardsLoaded);
    }

    private void onRewardsLoaded (bool changed, string error) {
        if (error != null) {
            Debug.LogError ("Branch load rewards error " + error);
            return;
        }
        List<BranchCreditPointsModel> branchCreditPointsModels = new List<BranchCreditPointsModel> ();
        foreach (string bucket in creditBuckets) {
            int credits = Branch.getCredits (bucket);
            if (credits > 0) {
                branchCreditPointsModels.Add (new BranchCreditPointsModel (credits, bucket));
            }
        }
        BranchRedeemPointsModel branchRedeemPointsModel = new BranchRedeemPointsModel ();
        branchRedeemPointsModel.branchCreditPointsModel = branchCreditPointsModels;
        MainUpdates.instance.mainModel.branchRedeemPointsModel = branchRedeemPointsModel;
        PubSub.Broadcast (PubSubSubscriptionsType.USER_CREDITS_REDEEM, branchRedeemPointsModel);
    }

    private void onBranchSessionStarted (BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error) {
        if (error != null) {
            Debug.LogError ("Branch session error " + error);
            return;
        }
        PubSub.Broadcast (PubSubSubscriptionsType.BRANCH_DEEP_LINK, new BranchDeepLinkModel (universalObject.canonicalIdentifier));
    }
}
