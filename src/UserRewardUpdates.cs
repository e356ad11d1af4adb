using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queues the rewards that arrive on USER_REWARDS (achievement unlocks, level-ups) and shows them
/// one after another. An achievement unlock holds the queue until its panel asks for the next
/// reward. A level-up lists its claim in the message centre and opens the claim panel, which does
/// not hold the queue.
/// </summary>
public class UserRewardUpdates : MonoBehaviour
{
    public static UserRewardUpdates instance;

    private UserRewardDelegate userRewardDelegate;
    private SceneChangeDelegate sceneChangeDelegate;

    private Queue<UserRewardModel> pendingRewards = new Queue<UserRewardModel>();

    /// <summary>
    /// True while a shown reward waits for its panel to close.
    /// </summary>
    private bool isShowingReward = false;

    void Awake()
    {
        // The first instance survives scene loads, and later copies destroy themselves.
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

    void OnEnable()
    {
        userRewardDelegate = new UserRewardDelegate(onUserReward);
        PubSub.Subscribe(PubSubSubscriptionsType.USER_REWARDS, userRewardDelegate);
        sceneChangeDelegate = new SceneChangeDelegate(onSceneChange);
        PubSub.Subscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.USER_REWARDS, userRewardDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    /// <summary>
    /// Rewards are only queued here; they are shown from Update, on the main loop.
    /// </summary>
    public void onUserReward(UserRewardModel userRewardModel)
    {
        if (userRewardModel == null)
        {
            return;
        }
        lock (pendingRewards)
        {
            pendingRewards.Enqueue(userRewardModel);
        }
    }

    void Update()
    {
        while (!isShowingReward)
        {
            UserRewardModel userRewardModel;
            lock (pendingRewards)
            {
                if (pendingRewards.Count == 0)
                {
                    return;
                }
                userRewardModel = pendingRewards.Dequeue();
            }
            showReward(userRewardModel);
        }
    }

    /// <summary>
    /// Called by a reward panel as it closes: the next queued reward is shown on the next frame.
    /// </summary>
    public void TiggerNextRewardIfAny()
    {
        isShowingReward = false;
    }

    /// <summary>
    /// A panel that was showing a reward is gone with its scene, so the queue moves on.
    /// </summary>
    private void onSceneChange(string sceneName)
    {
        isShowingReward = false;
    }

    private void showReward(UserRewardModel userRewardModel)
    {
        switch (userRewardModel.userRewardType)
        {
            case UserRewardType.ACHIEVEMENT_REWARD:
                isShowingReward = true;
                PopUpUpdates.BroadcastShowAchievementUnlockView((AchievementUnlockModel)userRewardModel.data);
                break;
            case UserRewardType.LEVELUP_REWARD:
                // The claim panel opens only when the level-up brings chips or golds to claim.
                LevelUpModel levelUpModel = (LevelUpModel)userRewardModel.data;
                PubSub.Broadcast(PubSubSubscriptionsType.LEVEL_UP_CLAIMS, levelUpModel.levelUpClaims);
                if (levelUpModel.levelUpClaims != null && levelUpModel.levelUpClaims.canClaim())
                {
                    PopUpUpdates.BroadcastShowClaimRewardView(new UserRewardClaimModel(UserRewardClaimType.LEVELUP) { data = levelUpModel });
                }
                break;
        }
    }
}
