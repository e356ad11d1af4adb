/*
 * Listens for POP_UP messages through PubSub while enabled and keeps only the latest request. On
 * the next Update it opens the achievement panel if that request is ACHIEVEMENT_UNLOCKED. The
 * panel is created as a child on first use and reused afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AchievementUnlockView : MonoBehaviour
{
    private AchievementUnlockPanelView levelUpPanelView;

    private PopUpDelegate popUpDelegate;
    private PopUpModel lastPopUpModel;

    void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void Update()
    {
        if (lastPopUpModel != null)
        {
            if (lastPopUpModel.popUpType == PopUpType.ACHIEVEMENT_UNLOCKED) enableAchievementUnlockPanel(lastPopUpModel);

            lastPopUpModel = null;
        }
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        // Only the newest request is kept: two arriving before an Update leave just the second,
        // and the type check happens later in Update.
        lastPopUpModel = popUpModel;
    }

    public void enableAchievementUnlockPanel(PopUpModel popUpModel)
    {
        if (levelUpPanelView == null)
        {
            // The panel is created once under this transform; later requests reuse the same
            // instance.
            levelUpPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<AchievementUnlockPanelView>("AchievementUnlockPanelView", transform);
        }
        levelUpPanelView.onShowAchievementUnlockPanel(popUpModel);
    }
}
