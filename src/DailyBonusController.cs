/*
 * Runs the client-side countdown to the next daily bonus and reports it through two public
 * delegates. Bonus updates arriving on the BONUS pub-sub channel reset the countdown from the
 * server value. A repeating one-second tick lowers it and fires onDailyBonusTimerUpdate, and
 * reaching zero fires onDailyBonusReady. Scene changes re-announce the current state so listeners
 * in the new scene catch up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusController : MonoBehaviour
{
    public static DailyBonusController instance;
    public DailyBonusController.DailyBonusReady onDailyBonusReady;
    public DailyBonusController.DailyBonusTimerUpdate onDailyBonusTimerUpdate;
    public long dailyBonusClaimValue;
    BonusDelegate dailyBonusDelegate;
    private SceneChangeDelegate sceneChangeDelegate;
    UserDailyBonusModel userDailyBonusModel = null;
    public delegate void DailyBonusReady();
    public delegate void DailyBonusTimerUpdate(long? timeLeftValue);

    /// <summary>
    /// Keeps a single instance that survives scene loads; any later copy destroys its own
    /// GameObject.
    /// </summary>
    void Awake()
    {
        if(instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(gameObject);
        }
    }

    void OnEnable()
    {
        // The delegate objects are stored so OnDisable unsubscribes the same instances it
        // subscribed.
        dailyBonusDelegate = new BonusDelegate(onBonusUpdate);
        sceneChangeDelegate = new SceneChangeDelegate(OnSceneChanged);
        PubSub.Subscribe(PubSubSubscriptionsType.BONUS, dailyBonusDelegate);
        PubSub.Subscribe(PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.BONUS, dailyBonusDelegate);
        PubSub.Unsubscribe (PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    public void onBonusUpdate(UserBonusModel bonusModel)
    {
      if (bonusModel == null || bonusModel.userDailyBonusModel == null)
        return;
      // Stops any running countdown first so two tick loops never run at once.
      CancelInvoke();
      userDailyBonusModel = bonusModel.userDailyBonusModel;
      dailyBonusClaimValue = userDailyBonusModel.chips.Value;
      if (userDailyBonusModel.timeToNextBonusInSeconds.HasValue && userDailyBonusModel.timeToNextBonusInSeconds.Value > 0)
      {
        // The first tick runs immediately, then one runs every second. With 3 seconds left,
        // listeners see 2, 1 and 0; the fourth tick finds 0, stops the repeat and fires ready.
        InvokeRepeating("decreaseTimer", 0f, 1f);
      }
      else
      {
        timerComplete();
      }
    }

    public void decreaseTimer()
    {
        long? timeInSeconds = userDailyBonusModel.timeToNextBonusInSeconds;
        if (timeInSeconds != null && timeInSeconds <= 0)
        {
            CancelInvoke();
            timerComplete();
            return;
        }
        userDailyBonusModel.timeToNextBonusInSeconds = userDailyBonusModel.timeToNextBonusInSeconds - 1;
        timerUpdate();
    }

    public void timerComplete()
    {
        if (onDailyBonusReady != null)
        {
            onDailyBonusReady();
        }
    }

    public void timerUpdate()
    {
        if (onDailyBonusTimerUpdate != null)
        {
            onDailyBonusTimerUpdate(userDailyBonusModel.timeToNextBonusInSeconds);
        }
    }

    private void OnSceneChanged(string currentSceneName)
    {
        if (userDailyBonusModel == null)
        {
            return;
        }
        var time = userDailyBonusModel.timeToNextBonusInSeconds;
        if (time != null && time <= 0)
        {
            timerComplete();
        }
        else
        {
            timerUpdate();
        }
    }
}
