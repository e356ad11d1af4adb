/*
 * Fills one row of the message centre for an achievement, a level-up or a referral reward, setting
 * its title, chip and gold counts, icon and click action. A click plays the button sound,
 * broadcasts a claim-reward pop-up with the row's model, then calls the caller's close-panel
 * callback. Each case runs inside its own try block, so a bad cast or a missing field silently
 * stops that row's rendering and keeps the parts already set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MessageItemView : MonoBehaviour
{
    public Image messageIcon;
    public Text descriptionTitleText;
    public Sprite starImage;
    public Sprite inviteIcon;
    public Button itemButton;
    public Text chipsCountText;
    public Text goldCountText;

    public void renderMessageItem (MessageCentreModel messageCentreModel, Action closePanelCallback) {
        // Rows can be rendered again with new data, so old listeners are removed first; otherwise
        // one click would fire the handlers of every earlier render.
        itemButton.onClick.RemoveAllListeners ();
        switch (messageCentreModel.messageCentreEventType) {
        case MessageCentreEventType.ACHIEVEMENT:
                try {
                    Achievement achievement = (Achievement)messageCentreModel.data;

                    RenderTextView (descriptionTitleText, achievement.name);
                    // A count is shown only when it is present and above zero; otherwise the label
                    // is rendered with null.
                    if (achievement.chips != null && achievement.chips > 0) {
                        RenderTextView (chipsCountText, achievement.chips.Value.ToString());
                    } else {
                        RenderTextView (chipsCountText, null);
                    }

                    if (achievement.golds != null && achievement.golds > 0) {
                        RenderTextView (goldCountText, achievement.golds.Value.ToString());
                    } else {
                        RenderTextView (goldCountText, null);
                    }

                    // The medal loads asynchronously, so the icon can appear after the row is
                    // already shown.
                    getUnlockedAchievementMedalSprite (achievement);
                    itemButton.onClick.AddListener (() => {
                        onAchievementItemButtonClicked (achievement, closePanelCallback);
                    });
                } catch {
                }
            break;
        case MessageCentreEventType.LEVELUP:
                try {
                    LevelUpModel levelUpModel = (LevelUpModel) messageCentreModel.data;
                    LevelUpClaimsModel levelUpClaimsModel = levelUpModel.levelUpClaims;
                    // The title falls back to Level Up when there is no claim data or level; for
                    // example, level 12 gives Reached Level 12.
                    if(levelUpClaimsModel != null && levelUpClaimsModel.currentLevel != null) {
                        RenderTextView (descriptionTitleText, "Reached Level " + levelUpClaimsModel.currentLevel.Value);
                    } else {
                        RenderTextView (descriptionTitleText, "Level Up");
                    }
                    if (levelUpClaimsModel.chipsToClaim != null && levelUpClaimsModel.chipsToClaim > 0) {
                        RenderTextView (chipsCountText, levelUpClaimsModel.chipsToClaim.Value.ToString());
                    } else {
                        RenderTextView (chipsCountText, null);
                    }

                    if (levelUpClaimsModel.goldsToClaim != null && levelUpClaimsModel.goldsToClaim > 0) {
                        RenderTextView (goldCountText, levelUpClaimsModel.goldsToClaim.Value.ToString());
                    } else {
                        RenderTextView (goldCountText, null);
                    }

                    // Level-up rows use the fixed star sprite instead of a downloaded image.
                    messageIcon.sprite = starImage;
                    itemButton.onClick.AddListener (() => {
                        onLevelUpItemButtonClicked(levelUpModel, closePanelCallback);
                    });
                } catch {
                }
            break;
        case MessageCentreEventType.REDEEM_REWARDS:
                try {
                    BranchCreditPointsModel branchCreditPointsModel = (BranchCreditPointsModel)messageCentreModel.data;
                    // An empty or missing bucket skips all text rendering, but the invite icon and
                    // the click listener below are still set.
                    if (!String.IsNullOrEmpty(branchCreditPointsModel.bucket)) {
                        // Zero or negative credits show Reward Points: 0, whatever the bucket.
                        if (branchCreditPointsModel.credits > 0) {
                            switch (branchCreditPointsModel.bucket) {
                                // Referred users are paid at the referredBonusModel rates; for
                                // example, 3 credits at 500 chips per credit show 1500 chips.
                                case "referred_acting_users":
                                    RenderTextView (descriptionTitleText, "Referred Credits: " + branchCreditPointsModel.credits);
                                    if (getBranchReferredChips(branchCreditPointsModel.credits) > 0) {
                                        RenderTextView (chipsCountText, getBranchReferredChips (branchCreditPointsModel.credits).ToString ());
                                    } else {
                                        RenderTextView (chipsCountText, null);
                                    }
                                    if (getBranchReferredGolds(branchCreditPointsModel.credits) > 0) {
                                        RenderTextView (goldCountText, getBranchReferredGolds (branchCreditPointsModel.credits).ToString ());
                                    } else {
                                        RenderTextView (goldCountText, null);
                                    }
                                    break;
                                // Referring users are paid at the referralBonusModel rates
                                // instead.
                                case "referring_users":
                                    RenderTextView (descriptionTitleText, "Referral Credits: " + branchCreditPointsModel.credits);
                                    if (getBranchReferralChips(branchCreditPointsModel.credits) > 0) {
                                        RenderTextView (chipsCountText, getBranchReferralChips (branchCreditPointsModel.credits).ToString());
                                    } else {
                                        RenderTextView (chipsCountText, null);
                                    }
                                    if (getBranchReferralGolds(branchCreditPointsModel.credits) > 0) {
                                        RenderTextView (goldCountText, getBranchReferralGolds (branchCreditPointsModel.credits).ToString());
                                    } else {
                                        RenderTextView (goldCountText, null);
                                    }
                                    break;
                                // This matches the literal bucket name default, not a switch
                                // default. It shows only the credit count, and any other bucket
                                // name changes no text.
                                case "default":
                                    RenderTextView (descriptionTitleText, "Credits: " + branchCreditPointsModel.credits);
                                    break;
                            }
                        } else {
                            RenderTextView (descriptionTitleText, "Reward Points: 0");
                        }
                    }
                    messageIcon.sprite = inviteIcon;
                    itemButton.onClick.AddListener (() => {
                        onRewardItemButtonClicked (branchCreditPointsModel, closePanelCallback);
                    });
                } catch {
                }
            
            break;
        }
    } 

    private void getUnlockedAchievementMedalSprite (Achievement achievement) {
        // The icon is hidden until the sprite arrives, so a stale sprite is not shown in the
        // meantime.
        messageIcon.enabled = false;
        string filePath = Application.persistentDataPath;
        // The cache file name includes the achievement uid under the persistent data path, so each
        // achievement has its own file.
        filePath += "/unlockedSmallAchievementMedalImage_" + achievement.uid + ".png";
        try {
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(achievement.unlockedSmallImageURL, filePath, onUnLockedAchievementMedalLoadComplete));
        } catch (Exception exception) {
            Debug.Log (exception.ToString());
        }
    }

    /// <summary>
    /// Runs when the coroutine delivers the sprite, and re-enables the icon hidden in
    /// getUnlockedAchievementMedalSprite.
    /// </summary>
    private void onUnLockedAchievementMedalLoadComplete (Sprite sprite) {
        try {
            messageIcon.enabled = true;
            messageIcon.sprite = sprite;
        } catch (Exception exception) {
            Debug.Log (exception.ToString ());
        }
    }

    private void onAchievementItemButtonClicked(Achievement achievement, Action action) {
        EffectsUpdates.BroadcastButtonClickSound ();
        PopUpUpdates.BroadcastShowClaimRewardView (new UserRewardClaimModel(UserRewardClaimType.ACHIEVEMENT) { data = achievement });
        // The close callback runs after the claim pop-up is requested, and a null callback is
        // skipped.
        if (action != null) {
            action ();
        }
    }

    private void onLevelUpItemButtonClicked(LevelUpModel levelUpModel, Action action) {
        EffectsUpdates.BroadcastButtonClickSound ();
        PopUpUpdates.BroadcastShowClaimRewardView (new UserRewardClaimModel(UserRewardClaimType.LEVELUP) { data = levelUpModel });
        if (action != null) {
            action ();
        }
    }

    private void onRewardItemButtonClicked(BranchCreditPointsModel branchCreditPointsModel, Action action) {
        EffectsUpdates.BroadcastButtonClickSound ();
        PopUpUpdates.BroadcastShowClaimRewardView (new UserRewardClaimModel(UserRewardClaimType.REFFERAL_REWARDS) { data = branchCreditPointsModel });
        if (action != null) {
            action ();
        }
    }

    /// <summary>
    /// Each of these four multiplies the credit count by the per-credit amount from the user bonus
    /// model. .Value throws if that amount is null, and the caller's try block catches it.
    /// </summary>
    private long getBranchReferralChips(int credits) {
        return credits * MainUpdates.instance.mainModel.userBonusModel.referralBonusModel.chips.Value;
    }

    private long getBranchReferralGolds(int credits) {
        return credits * MainUpdates.instance.mainModel.userBonusModel.referralBonusModel.golds.Value;
    }

    private long getBranchReferredChips(int credits) {
        return credits * MainUpdates.instance.mainModel.userBonusModel.referredBonusModel.chips.Value;
    }

    private long getBranchReferredGolds(int credits) {
        return credits * MainUpdates.instance.mainModel.userBonusModel.referredBonusModel.golds.Value;
    }

    /// <summary>
    /// A NullTextLabelException from an unassigned label is swallowed, so the rest of the row still
    /// renders.
    /// </summary>
    private void RenderTextView (Text text, string message) {
        try {
            TextView.Render(text, message);
        } catch(NullTextLabelException) {
        }
    }
}
