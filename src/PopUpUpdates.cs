/*
 * Static helpers that each build a new PopUpModel with a PopUpType and, for most types, a payload.
 * Each helper then broadcasts it on the POP_UP PubSub channel to whatever listener handles that
 * type. Most helpers pass their argument through unchanged as data. Several send only the type and
 * leave data unset. The welcome bonus helper is different: it builds its payload from the shared
 * MainUpdates main model, combining welcome and first Facebook connect bonuses with referral
 * credits.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopUpUpdates
{
	/// <summary>
	/// data takes values of different kinds in this class, including model objects, a string and an
	/// int. A listener must cast it back to the kind that goes with each PopUpType.
	/// </summary>
	public static void BroadcastInAppMessageOfferView(InAppOfferModel inAppOfferModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.IN_APP_OFFER;
		popUpModel.data = inAppOfferModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowMergerUserView(MergeUserModel mergeUserModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.MERGE_USER;
		popUpModel.data = mergeUserModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowWelcomeBonusView()
	{
		PopUpModel popUpModel = new PopUpModel();
		ReferralWelcomeBonusPopUpModel data = new ReferralWelcomeBonusPopUpModel();
		MainModel mainModel = MainUpdates.instance.mainModel;
		UserBonusModel userBonusModel = mainModel.userBonusModel;
		// Both bonus pairs stay at their defaults when the bonus model or the matching sub-model
		// is absent. One can be filled while the other is not.
		if (mainModel != null && userBonusModel != null)
		{
			if (userBonusModel.welcomeBonusModel != null)
			{
				data.welcomeBonusFreeChips = userBonusModel.welcomeBonusModel.chips;
				data.welcomeBonusFreeGolds = userBonusModel.welcomeBonusModel.golds;
			}
			if (userBonusModel.firstFacebookConnectBonusModel != null)
			{
				data.firtFbConnectBonusFreeChips = userBonusModel.firstFacebookConnectBonusModel.chips;
				data.firtFbConnectBonusFreeGolds = userBonusModel.firstFacebookConnectBonusModel.golds;
			}
		}
		// Referral credits come from the redeem points list, separately from the bonus models
		// above.
		BranchRedeemPointsModel branchRedeemPointsModel = mainModel.branchRedeemPointsModel;
		if (branchRedeemPointsModel != null)
		{
			List<BranchCreditPointsModel> branchCreditPointsModel = branchRedeemPointsModel.branchCreditPointsModel;
			if (branchCreditPointsModel != null && branchCreditPointsModel.Count > 0)
			{
				// Entries with an empty bucket or another bucket name are skipped. Each
				// referred_acting_users entry overwrites the referral fields, so the last matching
				// entry wins. If none match, the fields keep their defaults.
				foreach (BranchCreditPointsModel item in branchCreditPointsModel)
				{
					if (string.IsNullOrEmpty(item.bucket))
					{
						continue;
					}
					if (item.bucket == "referred_acting_users")
					{
						// Positive credits show the referral view with that amount: 3 credits
						// gives showReferralBonusView true and referredCredits 3. Zero or negative
						// credits hide it and record 0.
						if (item.credits > 0)
						{
							data.showReferralBonusView = true;
							data.referredCredits = item.credits;
						}
						else
						{
							data.showReferralBonusView = false;
							data.referredCredits = 0;
						}
					}
				}
			}
		}
		else
		{
			// With no redeem points model at all, the referral view is hidden and the credits set
			// to 0.
			data.showReferralBonusView = false;
			data.referredCredits = 0;
		}
		popUpModel.popUpType = PopUpType.WELCOME_BONUS;
		popUpModel.data = data;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// The trigger string goes out as data as it is, not wrapped in a model, so the listener reads
	/// data as a string.
	/// </summary>
	public static void BroadcastShowIAPView(string iapViewTriggrer)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.IAP;
		popUpModel.data = iapViewTriggrer;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// None of these helpers check their argument, so a null model is broadcast as null data under
	/// its type.
	/// </summary>
	public static void BroadcastShowBlindsChange(BlindsChangeModel blindsChangeModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.BLINDS_CHANGE;
		popUpModel.data = blindsChangeModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowNotEnoughChipsToJoinView(NotEnoughsAmountToJoinRoom notEnoughChipsToJoinRoom)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.NOT_ENOUGH_CHIPS_TO_JOIN_ROOM;
		popUpModel.data = notEnoughChipsToJoinRoom;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowRebuyView(RebuyModel rebuyModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.REBUY;
		popUpModel.data = rebuyModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// A won game and a lost game use separate types and separate model classes rather than one
	/// result pop-up with a flag.
	/// </summary>
	public static void BroadcastShowUserGameWonView(UserGameWonModel userGameWonModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.USER_GAME_WON;
		popUpModel.data = userGameWonModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowUserGameLostView(UserGameLostModel userGameLostModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.USER_GAME_LOST;
		popUpModel.data = userGameLostModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// Types with no payload leave data at PopUpModel's default, so their listeners must not rely
	/// on it.
	/// </summary>
	public static void BroadcastShowTournamentDoesnotExistsView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.TOURNAMENT_DOES_NOT_EXISTS;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowTournamentOverView(TournamentOverMessageModel tournamentOverMessageModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.TOURNAMENT_OVER;
		popUpModel.data = tournamentOverMessageModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowUserLevelUpView(LevelUpModel levelUpModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.LEVEL_UP;
		popUpModel.data = levelUpModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowAchievementUnlockView(AchievementUnlockModel achievementUnlockModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.ACHIEVEMENT_UNLOCKED;
		popUpModel.data = achievementUnlockModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// The slot machine and the no-payload helpers after it send only the type, and the listener
	/// decides what to show from that alone.
	/// </summary>
	public static void BroadcastShowSlotMachine()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.SLOT_MACHINE;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowFortuneWheel()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.FORTUNE_WHEEL;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowUserProfileView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.USER_PROFILE;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowUserSettingsView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.SETTINGS;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowGameplaySettingsView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.GAMEPLAY_SETTINGS;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// The friends list and the invite pop-up both carry a SelectedRoomModel but use different
	/// types, so the same room data can open either view.
	/// </summary>
	public static void BroadcastShowGameplayFriendsListView(SelectedRoomModel selectedRoomModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.GAMEPLAY_FRIENDS_LIST;
		popUpModel.data = selectedRoomModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowGameplayMusicPlayerView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.CUSTOM_MUSIC_PLAYER;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowUserAchievementsView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.ACHIEVEMENTS;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowHandRankView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.HAND_RANK;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowExitToLobbyView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.EXIT_TO_LOBBY;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowMessageCentreView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.MESSAGE_CENTRE;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastRedeemCongratsView(RedeemBonusModel redeemBonusModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.REDEEM_BONUS;
		popUpModel.data = redeemBonusModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// The chair index is boxed into data as an int, so the listener has to unbox it as int.
	/// </summary>
	public static void BroadcastShowGiftsView(int chairIndex)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.GIFTS;
		popUpModel.data = chairIndex;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowInvitePopUpView(SelectedRoomModel selectedRoomModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.SHAREANDINVITE;
		popUpModel.data = selectedRoomModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowClaimRewardView(UserRewardClaimModel userRewardClaimModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.CLAIM_REWARD;
		popUpModel.data = userRewardClaimModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowRateUsView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.RATE_US;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowSelectedRoomInfoView(SelectedRoomInfoModel selectedRoomInfoModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.SELECTED_ROOM_INFO;
		popUpModel.data = selectedRoomInfoModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// Hiding the room info also goes through the POP_UP channel, as its own type rather than a
	/// separate hide message.
	/// </summary>
	public static void BroadcastHideSelectedRoomInfoView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.HIDE_SELECTED_ROOM_INFO;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowFBConnectView()
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.FB_LOGGED_IN;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	public static void BroadcastShowPrivateRoomView(PrivateRoomModel privateRoomModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.PRIVATE_ROOM;
		popUpModel.data = privateRoomModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}

	/// <summary>
	/// Each call creates a fresh PopUpModel, so a listener that keeps one won't see it changed by a
	/// later broadcast from this class.
	/// </summary>
	public static void BroadcastShowChatView(ChatPopUpModel chatPopUpModel)
	{
		PopUpModel popUpModel = new PopUpModel();
		popUpModel.popUpType = PopUpType.CHATS;
		popUpModel.data = chatPopUpModel;
		PubSub.Broadcast(PubSubSubscriptionsType.POP_UP, popUpModel);
	}
}
