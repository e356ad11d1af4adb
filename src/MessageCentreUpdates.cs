/*
 * A persistent singleton that rebuilds the message-centre list and notification count.
 * Achievement, level-up claim, credit redemption and scene-change updates each only set
 * canBroadcast. On the next Update, the list is built from MainUpdates.instance.mainModel and
 * published as a MessageCentreNotificationModel on MESSAGE_CENTRE_NOTIFICATION, then the flag is
 * cleared, so several updates in one frame produce a single broadcast. The count and the list are
 * computed separately, and each is wrapped in a catch that falls back to 0 or to the entries
 * gathered so far. Branch credit entries come from a list reference cached when a redemption
 * update arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MessageCentreUpdates : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; it is not reset when that instance is destroyed.
    /// </summary>
    public static MessageCentreUpdates instance;

    private UserAchievementsDelegate userAchievementsDelegate;
    private LevelUpClaimsDelegate levelUpClaimsDelegate;
    private SceneChangeDelegate sceneChangeDelegate;
    private BranchRedeemPointsDelegate branchRedeemPointsDelegate;
    /// <summary>
    /// Public, so any code can set it to force a rebuild and broadcast on the next frame.
    /// </summary>
    public bool canBroadcast = false;
    
    private int credits = 0;
    private string bucket;
    /// <summary>
    /// Null until the first redemption update; getBranchCreditCount and getMessages handle that
    /// case as zero entries.
    /// </summary>
    private List<BranchCreditPointsModel> branchCreditPointsModel;
    

    void Awake()
    {
        // The first instance survives scene loads; any later copy destroys its own GameObject.
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void OnEnable()
    {
        // Handlers are stored in fields so OnDisable can pass them to Unsubscribe.
        userAchievementsDelegate = onUserAchievementsUpdate;
        PubSub.Subscribe(PubSubSubscriptionsType.USER_ACHIEVEMENTS, userAchievementsDelegate);
        sceneChangeDelegate = onSceneChange;
        PubSub.Subscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
        levelUpClaimsDelegate = onLevelUpClaimsUpdate;
        PubSub.Subscribe(PubSubSubscriptionsType.LEVEL_UP_CLAIMS, levelUpClaimsDelegate);
        branchRedeemPointsDelegate = onUserRedeemCreditUpdate;
        PubSub.Subscribe(PubSubSubscriptionsType.USER_CREDITS_REDEEM, branchRedeemPointsDelegate);

    }

    private void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.USER_ACHIEVEMENTS, userAchievementsDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.LEVEL_UP_CLAIMS, levelUpClaimsDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.USER_CREDITS_REDEEM, branchRedeemPointsDelegate);
    }


    void Update() {
        // The flag is cleared after broadcasting, so a subscriber that sets it again synchronously
        // during the broadcast is overwritten and causes no second rebuild.
        if (canBroadcast) {
            broadcastMessages(getMessages());
            canBroadcast = false;
        }
    }

    /// <summary>
    /// The incoming model is ignored; the claim state is re-read from the main model when the
    /// message list is built.
    /// </summary>
    private void onLevelUpClaimsUpdate(LevelUpClaimsModel levelUpClaimsModel) {
        canBroadcast = true;
    }

    private void onUserAchievementsUpdate(UserAchievementsModel userAchievementsModel) {
        canBroadcast = true;
    }

    private void onUserRedeemCreditUpdate(BranchRedeemPointsModel branchRedeemPointsModel)
    {
        // Reads the redemption data from the main model rather than from the passed payload, and
        // keeps that list reference for later rebuilds.
        MainModel mainModel = MainUpdates.instance.mainModel;
        branchCreditPointsModel = mainModel.branchRedeemPointsModel.branchCreditPointsModel;
        canBroadcast = true ;
    }

    private void onSceneChange(string sceneName) {
        canBroadcast = true;
    }

    //broadcastMessages will broadcast notification count to all the ui for updating notifications 
    public void broadcastMessages(List<MessageCentreModel> messages) {
        MessageCentreNotificationModel messageCentreNotificationModel = new MessageCentreNotificationModel();
        // The count is calculated apart from the list, so the two can differ; for example, if
        // getMessages hits an exception partway through, the list is shorter than the count.
        messageCentreNotificationModel.notificationCount = totalCount();
        messageCentreNotificationModel.messages = messages;
        PubSub.Broadcast(PubSubSubscriptionsType.MESSAGE_CENTRE_NOTIFICATION, messageCentreNotificationModel);
    }

    private int totalCount(){
		// For example, 2 achievements to claim, a claimable level-up and 3 branch credits give 2 +
		// 1 + 3 = 6.
		return getAchievementsClaimCount() + getLevelUpCount() + getBranchCreditCount();
    }

    //getLevelUpCount will return level up count if the user has levelup or 0 if not
    private int getLevelUpCount() {
        try {
			MainModel mainModel = MainUpdates.instance.mainModel;
            // A level-up adds at most 1, however many claims it holds; any exception, such as a
            // missing model, counts as 0.
            return mainModel.levelUpClaimsModel.canClaim() ? 1 : 0;
        } catch {
            return 0;
        }
    }

    //getAchievementsClaimCount will return achievement claim count if the user has achievement to claim or 0 if not
    private int getAchievementsClaimCount() {
        try {
			MainModel mainModel = MainUpdates.instance.mainModel;
            return mainModel.userAchievementsUnlockedModel.getCountOfAchievementsToBeClaimed();
        } catch {
            return 0;
        }
    }

    //getMessages will return all the notification that is generated after login
    private List<MessageCentreModel> getMessages(){
		// Entries are added in this order: branch credits, then the level-up, then achievements.
		List<MessageCentreModel> messages = new List<MessageCentreModel>();
		try{
			MainModel mainModel = MainUpdates.instance.mainModel;

            if (branchCreditPointsModel != null && branchCreditPointsModel.Count > 0)
            {
                foreach (BranchCreditPointsModel branchCreditPoint in branchCreditPointsModel)
                {
                    MessageCentreModel messageCentreModel = new MessageCentreModel(MessageCentreEventType.REDEEM_REWARDS);
                    messageCentreModel.data = branchCreditPoint;
                    messages.Add(messageCentreModel);
                }
            }

            LevelUpClaimsModel levelUpClaimsToBeClaimed = mainModel.levelUpClaimsModel;
            if (levelUpClaimsToBeClaimed.canClaim())
            {
                MessageCentreModel linkToGiftCoinsLevelUpMessageCentreModel = new MessageCentreModel(MessageCentreEventType.LEVELUP);
                LevelUpModel levelUpModel = new LevelUpModel();
                levelUpModel.levelUpClaims = levelUpClaimsToBeClaimed;
                linkToGiftCoinsLevelUpMessageCentreModel.data = levelUpModel;
                messages.Add(linkToGiftCoinsLevelUpMessageCentreModel);
            }

			// Each entry's data is the Achievement found by uid in achievementsModel, not the
			// to-be-claimed record itself.
			List<UserAchievementToBeClaimed> userAchievementsToBeClaimed = mainModel.userAchievementsUnlockedModel.userAchievementsToBeClaimed;
			foreach (UserAchievementToBeClaimed userAchievementToBeClaimed in userAchievementsToBeClaimed) {
                MessageCentreModel mainMenuClaimRewardMessageCentreModel = new MessageCentreModel(MessageCentreEventType.ACHIEVEMENT);
				Achievement achievement = mainModel.achievementsModel.getAchievementByUid (userAchievementToBeClaimed.uid);
                mainMenuClaimRewardMessageCentreModel.data = achievement;
                messages.Add(mainMenuClaimRewardMessageCentreModel);
			}
		}catch{
			return messages;
		}
		return messages;
    }

    //getBranchCreditCount will return branch credit count
    private int getBranchCreditCount()
    {
        try
        {
            // A null list throws and is caught as 0; since Count is never negative, this returns
            // Count whenever the list exists.
            return branchCreditPointsModel.Count > 0 ? branchCreditPointsModel.Count : 0;
        }
        catch
        {
            return 0;
        }
    }
}
