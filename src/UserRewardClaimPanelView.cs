/*
 * Shows a reward-claim pop-up for achievements, level-ups, referral credits and the daily bonus.
 * It displays the amount and icon and binds the claim button to the matching server request. API
 * callbacks only set isClaimSuccess or isClaimError. Update reads those flags, hides the loading
 * message and re-enables the buttons, and on success plays the exit animation, which deactivates
 * the panel. The buttons stay disabled from the click until a result arrives. One tween sequence
 * is shared by the entry and exit animations and is killed before it is reused, while the god-ray
 * transform spins every frame.
 */
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UserRewardClaimPanelView : MonoBehaviour {

    public Transform claimRewardBGTr;
    public Image rewardIconImage;

    public Sprite chipsStackSprite;
    public Sprite goldCoinSprite;
    public Sprite chipsAndGoldStackSprite;

    public Text rewardsValueText;
    public Button claimButton;
    public CloseButtonView closeButton;
    public Transform godRayTransform;
    UserRewardClaimModel userRewardClaimModel;

    /// <summary>
    /// Set by the API callbacks and consumed and cleared by Update. Success also closes the panel,
    /// while an error leaves it open so the claim can be retried.
    /// </summary>
    bool isClaimSuccess = false;
    bool isClaimError = false;
    /// <summary>
    /// Shared by the entry and exit animations; each kills the running sequence before starting its
    /// own so the two never run together.
    /// </summary>
    Sequence seq;

    public void onEnablePanel(PopUpModel popUpModel) {
        gameObject.SetActive(true);
        closeButton.renderCloseButtonView(onPanelExitAnim);
        // Old listeners are removed first so that reopening the panel does not stack claim
        // handlers from an earlier model.
        claimButton.onClick.RemoveAllListeners();

        userRewardClaimModel = (UserRewardClaimModel)popUpModel.data;
        switch (userRewardClaimModel.userRewardClaimType) {
            case UserRewardClaimType.ACHIEVEMENT:
                Achievement achievement = (Achievement)userRewardClaimModel.data;
                onSetChipsAndGolds(achievement.chips, achievement.golds);
                claimButton.onClick.AddListener(() => {
                    onClaimAchievementRewardClicked(achievement.uid);
                });
                break;
            case UserRewardClaimType.LEVELUP:
                LevelUpModel levelUpModel = (LevelUpModel)userRewardClaimModel.data;
                LevelUpClaimsModel levelUpClaims = levelUpModel.levelUpClaims;
                onSetChipsAndGolds(levelUpClaims.chipsToClaim, levelUpClaims.goldsToClaim);
                claimButton.onClick.AddListener(() => {
                    onLevelUpClaimRewardClicked(levelUpClaims);
                });
                break;
            case UserRewardClaimType.REFFERAL_REWARDS:
                BranchCreditPointsModel branchCreditPointsModel = (BranchCreditPointsModel)userRewardClaimModel.data;
                // A referral reward is the per-credit bonus times the credit count. For example,
                // 1000 chips per credit with 3 credits gives 3000 chips. Any other bucket value
                // skips onSetChipsAndGolds, so the text keeps what was set before.
                long? chipsToClaim = null, goldsToClaim = null;
                switch (branchCreditPointsModel.bucket) {
                    case "referred_acting_users":
                        chipsToClaim =  MainUpdates.instance.mainModel.userBonusModel.referredBonusModel.chips.Value * branchCreditPointsModel.credits;
                        goldsToClaim = MainUpdates.instance.mainModel.userBonusModel.referredBonusModel.golds.Value * branchCreditPointsModel.credits;
                        onSetChipsAndGolds(chipsToClaim, goldsToClaim);
                        break;
                    case "referring_users":
                        chipsToClaim = MainUpdates.instance.mainModel.userBonusModel.referralBonusModel.chips.Value * branchCreditPointsModel.credits;
                        goldsToClaim = MainUpdates.instance.mainModel.userBonusModel.referralBonusModel.golds.Value * branchCreditPointsModel.credits;
                        onSetChipsAndGolds(chipsToClaim, goldsToClaim);
                        break;
                    case "default":
                        break;
                }
                claimButton.onClick.AddListener(() => {
                    onRefferalClaimClicked(branchCreditPointsModel);
                });
                break;
            case UserRewardClaimType.CLAIM_BONUS:
                // The daily bonus passes gold as null, so only chips are shown.
                onSetChipsAndGolds(DailyBonusController.instance.dailyBonusClaimValue, null);
                claimButton.onClick.AddListener(onBonusClaimClicked);
                break;
        }
        InitObjects();
    }
    
    private void InitObjects() {
        // Scale is reset because the exit animation shrinks it to zero. The panel starts at z -300
        // and the entry tween moves it to the origin.
        claimRewardBGTr.localScale = Vector3.one;
		claimRewardBGTr.localPosition = new Vector3(0, 0, -300);
        onPanelEntryAnim();
    }
    
    private void onPanelEntryAnim () {
        GameplayEffectsUpdates.BroadcastPopUpWin();
		seq.Kill (false);
        seq = DOTween.Sequence();
		seq.Append(claimRewardBGTr.DOLocalMove(Vector3.zero, 0.2f).SetEase(Ease.InOutBounce));   
	}

	public void onPanelExitAnim() {
		seq.Kill (false);
		seq = DOTween.Sequence();
		// The panel is deactivated only after the 0.5-second shrink completes.
		seq.Append(claimRewardBGTr.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InOutBounce)).OnComplete (onDisablePanel);   
    }

    private void Update() {
        // The success path hides the loading message, re-enables the buttons and closes the panel.
        // The error path does the same without closing.
        if (isClaimSuccess) {
            ProgressLoadingUpdates.BroadcastHideMessage();
            isAllButtonActive(true);
            onPanelExitAnim();
            isClaimSuccess = false;
        } else if (isClaimError) {
            ProgressLoadingUpdates.BroadcastHideMessage();
            isAllButtonActive(true);
            isClaimError = false;
        }

        // Rotates by 10 degrees per second around the z axis, independent of frame rate.
        godRayTransform.transform.Rotate (Vector3.forward * 10f * Time.deltaTime);
    }

    void onClaimAchievementRewardClicked(string achievementUID) {
        EffectsUpdates.BroadcastButtonClickSound();
        ProgressLoadingUpdates.BroadcastShowMessage();
        AchievementClaimApi api = new AchievementClaimApi();
        api.sendAchievementClaimEvent(achievementUID, onAchievementClaimSuccess, onAchievementClaimErrror, onAchievementClaimTimout);
        isAllButtonActive(false);
    }
    
    private void onAchievementClaimSuccess(ChannelResponse resp) {
        JObject response = resp.data;
        bool success = (bool) response["success"];
        // A response that reports no success is handled the same way as a network error.
        if(!success) {
            isClaimError = true;
            isClaimSuccess = false;
        } else {
            isClaimSuccess = true;
        }
    }
    
    private void onAchievementClaimErrror(ChannelResponse resp) {
        isClaimError = true;
        isClaimSuccess = false;
    }

    private void onAchievementClaimTimout(ChannelResponse resp) {
        isClaimError = true;
        isClaimSuccess = false;
    }

    private void onLevelUpClaimRewardClicked(LevelUpClaimsModel levelUpClaimsModel) {
        EffectsUpdates.BroadcastButtonClickSound();
        ProgressLoadingUpdates.BroadcastShowMessage();
        LevelUpClaimApi api = new LevelUpClaimApi();
        api.sendLevelUpClaimEvent(onLevelUpClaimSuccess, onLevelUpClaimError, onLevelUpClaimTimeout);
        isAllButtonActive(false);
    }

    private void onLevelUpClaimSuccess(ChannelResponse resp) {
        JObject response = resp.data;
        bool success = (bool) response["success"];
        if (success) {
            try {
                // On success, an empty LevelUpClaimsModel replaces the stored one and is
                // broadcast. If this throws, the claim is treated as an error.
                LevelUpClaimsModel levelUpClaimsModel = new LevelUpClaimsModel();
                MainUpdates.instance.mainModel.levelUpClaimsModel = levelUpClaimsModel;
                PubSub.Broadcast(PubSubSubscriptionsType.LEVEL_UP_CLAIMS, levelUpClaimsModel);
                isClaimSuccess = true;
            } catch {
                isClaimSuccess = false;
                isClaimError = true;
            }
        } else {
            isClaimError = true;
            isClaimSuccess = false;
        }
    }
    
    private void onLevelUpClaimError(ChannelResponse resp) {
        isClaimError = true;
        isClaimSuccess = false;
    }
    
    private void onLevelUpClaimTimeout(ChannelResponse resp) {
        isClaimError = true;
        isClaimSuccess = false;
    }

    void onRefferalClaimClicked(BranchCreditPointsModel branchCreditPointsModel) {
		EffectsUpdates.BroadcastButtonClickSound();
		ProgressLoadingUpdates.BroadcastShowMessage();
		BranchIOPointsRedeemAPI branchIOPointsRedeemAPI = new BranchIOPointsRedeemAPI();
		branchIOPointsRedeemAPI.sendBranchCreditsRedeemEvent(SocialChannel.branchCredits(branchCreditPointsModel.credits, branchCreditPointsModel.bucket),
			onUserCreditsRedeemSuccess,
			onUserCreditsRedeemFailure,
			onUserCreditsRedeemTimeOut
		);
		// The local credit entry is removed right after the request is sent, before any response.
		// On failure or timeout a refresh is scheduled one second later through
		// getBranchCreditUpdate.
		removeBranchCredits(branchCreditPointsModel.credits, branchCreditPointsModel.bucket);
        isAllButtonActive(false);
	}

	public void onUserCreditsRedeemSuccess(ChannelResponse channelResp) {
		Debug.Log("Branch credits Redeem Success: " + channelResp.data.ToString());
		JObject response = channelResp.data;
		bool success = (bool)response["success"];
		if (success) {
			try {
				string redeemBonusResp = response["response"].ToString();
				RedeemBonusModel redeemBonusModel = JsonConvert.DeserializeObject<RedeemBonusModel>(redeemBonusResp);
				PopUpUpdates.BroadcastRedeemCongratsView(redeemBonusModel);

				MainModel mainModel = MainUpdates.instance.mainModel;
				// Broadcasts the stored redeem model, which removeBranchCredits has already
				// updated.
				PubSub.Broadcast(PubSubSubscriptionsType.USER_CREDITS_REDEEM, mainModel.branchRedeemPointsModel);
                isClaimSuccess = true;
			} catch {
				Debug.LogError("Invalid Redeem Bonus JSON:" + channelResp.data.ToString());
				isClaimSuccess = false;
                isClaimError = true;
			}
		} else {
            isClaimError = true;
            isClaimSuccess = false;
		}
	}
	
	public void onUserCreditsRedeemFailure(ChannelResponse channelResp) {
		Debug.LogError("Branch credits Redeem Error: " + channelResp.data.ToString());
        isClaimError = true;
        isClaimSuccess = false;
        // Invoke looks the method up by name and calls it after one second.
        Invoke ("getBranchCreditUpdate", 1f);
	}
	
	public void onUserCreditsRedeemTimeOut (ChannelResponse channelResp) {
		Debug.Log ("Branch credits Redeem Timeout: " + channelResp.data.ToString());
        isClaimError = true;
        isClaimSuccess = false;
        Invoke ("getBranchCreditUpdate", 1f);
	}

    void getBranchCreditUpdate () {
		new BranchIO().GetReferredUserCreditAmount();
		// Cancels any other pending invoke of this method, so failures scheduled close together
		// trigger a single refresh.
		CancelInvoke("getBranchCreditUpdate");
	}

    /// <summary>
    /// _branchCreditsModels ends up referencing the stored list, so entries whose bucket matches
    /// are removed from the shared model in place. Any exception is logged and swallowed.
    /// </summary>
    void removeBranchCredits(int credits, string bucket) {
        try {
            MainModel mainModel = MainUpdates.instance.mainModel;
            BranchRedeemPointsModel branchRedeemPointsModel = mainModel.branchRedeemPointsModel;
            List<BranchCreditPointsModel> _branchCreditsModels = new List<BranchCreditPointsModel>();
            _branchCreditsModels = branchRedeemPointsModel.branchCreditPointsModel;
            for (int i = 0; i < _branchCreditsModels.Count; i++) {
                BranchCreditPointsModel _branchCreditPointsModel = _branchCreditsModels[i];
                if(_branchCreditPointsModel.bucket == bucket)
                    _branchCreditsModels.RemoveAt(i);
            }
            mainModel.branchRedeemPointsModel.branchCreditPointsModel = _branchCreditsModels;
        } catch {
            Debug.LogError("Error in removing branchCreditPointsModel");
        }
    }

    void onBonusClaimClicked() {
        EffectsUpdates.BroadcastButtonClickSound();
        ProgressLoadingUpdates.BroadcastShowMessage();
        GAUpdates.BroadcastClaimedDailyBonusEvent();

        new DailyBonusClaimApi().sendDailyBonusClaimEvent(BonusChannel.claimDailyBonus(), onDailyBonusClaimSuccess, onDailyBonusClaimError, onDailyBonusClaimTimeout);
        isAllButtonActive(false);
    }
    
    public void onDailyBonusClaimSuccess(ChannelResponse response) {
		JObject channelResp = response.data;
        // Success shows the bonus snackbar and the add-chips animation before the flag lets Update
        // close the panel.
        if ((bool)channelResp["success"]) {
            Debug.Log("Daily Bonus Claim Received");
            BonusUpdates.BroadcastBonusReceivedSnackbarMessage(new BonusSnackbarModel(BonusSnackbarType.DAILY_BONUS));
            EffectsUpdates.BroadcastAddChipsAnimation();
            isClaimSuccess = true;
        } else {
            BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
            isClaimError = true;
            isClaimSuccess = false;
        }
    }
    
    public void onDailyBonusClaimError(ChannelResponse response) {
        Debug.LogError("Daily Bonus Claim Error: " + response.data.ToString());
        // Error and timeout hide the loading message and show the error snackbar right away;
        // Update hides the message again when it sees the flag.
        ProgressLoadingUpdates.BroadcastHideMessage();
        BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
        isClaimError = true;
        isClaimSuccess = false;
    }
    
    public void onDailyBonusClaimTimeout(ChannelResponse response) {
        Debug.Log("Daily Bonus Claim Timeout: " + response.data.ToString());
        ProgressLoadingUpdates.BroadcastHideMessage();
        BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
        isClaimError = true;
        isClaimSuccess = false;
    }

    /// <summary>
    /// Picks the icon, text and font size from which amounts are present and positive. For example,
    /// chips 5000 and golds 20 give the combined sprite at size 35; chips 5000 and golds 0 give
    /// chips only at size 50. When both are null, the icon is hidden and null is rendered. When
    /// both are set but no branch matches, as with both 0, nothing changes.
    /// </summary>
    void onSetChipsAndGolds(long? chips, long? golds) {
        if(chips != null && golds != null) {
            if (chips > 0 && golds > 0) {
                rewardIconImage.sprite = chipsAndGoldStackSprite;
                RenderTextView(rewardsValueText, "$" + NumberWithComma.Format(chips.Value) + " Chips & " + golds.Value + " Gold");
                rewardsValueText.fontSize = 35;
            } else if (chips > 0 && golds == 0) {
                rewardIconImage.sprite = chipsStackSprite;
                RenderTextView(rewardsValueText, "$" + NumberWithComma.Format(chips.Value) + " Chips");
                rewardsValueText.fontSize = 50;
            } else if (chips == 0 && golds > 0) {
                rewardIconImage.sprite = goldCoinSprite;
                RenderTextView(rewardsValueText, golds.Value + " Gold");
                rewardsValueText.fontSize = 50;
            }
        } else if(chips!=null && golds == null) {
            rewardIconImage.sprite = chipsStackSprite;
            RenderTextView(rewardsValueText, "$" + NumberWithComma.Format(chips.Value) + " Chips");
            rewardsValueText.fontSize = 50;
        } else if(chips == null && golds!=null) {
            rewardIconImage.sprite = goldCoinSprite;
            RenderTextView(rewardsValueText, golds.Value + " Gold");
            rewardsValueText.fontSize = 50;
        }else {
            rewardIconImage.enabled = false;
            RenderTextView(rewardsValueText, null);
        }
    }
    
    /// <summary>
    /// Toggles the close and claim buttons together.
    /// </summary>
    private void isAllButtonActive(bool isTrue) {
        closeButton.setButtonInteractable(isTrue);
        claimButton.interactable = isTrue;
    }
    
    private void onDisablePanel() {
        gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Swallows NullTextLabelException so that a missing label does not stop the rest of
    /// onSetChipsAndGolds.
    /// </summary>
    private void RenderTextView (Text text, string message) {
        try { TextView.Render (text, message);
        } catch (NullTextLabelException) { }
    }
}
