/// <summary>
/// The app-wide state: every model the server sends and the flags the screens share. MainUpdates
/// holds the one instance.
/// </summary>
public class MainModel {
    /// <summary>
    /// Filled from Application.version when MainUpdates builds the model.
    /// </summary>
    public string appVersion;

    /// <summary>
    /// Starts from local defaults and is overwritten by lobby info and by profile, chips and golds
    /// events.
    /// </summary>
    public UserProfile userProfile;
    public UserStatsModel userStatsModel;
    public TournamentStatsModel tournamentStatsModel;
    public UserBonusModel userBonusModel;
    public SettingsModel settingsModel;
    public GamesModel gamesModel;
    /// <summary>
    /// Like avatarsModel, achievementsModel and settingsModel, this stays null after
    /// MainUpdates.Init when PersistantPlayerPref.instance does not exist yet; its timeStamp is
    /// sent with the next catalogue request.
    /// </summary>
    public IAPsModel iapsModel;
    public AvatarsModel avatarsModel;
    public AchievementsModel achievementsModel;
    public UserAchievementsUnlockedModel userAchievementsUnlockedModel;
    public GiftsModel giftsModel;
    /// <summary>
    /// Not set at start; only a GetEmojiChat event fills it.
    /// </summary>
    public EmojisModel emojisModel;
    public ChatCaptionsModel chatCaptionsModel;
    public LeaderboardRankModel leaderboardRankModel;
    public LevelUpClaimsModel levelUpClaimsModel;
    public AdsModel adsModel;
    /// <summary>
    /// Set back to null once its offer code is redeemed, so the claim panel is not offered again.
    /// </summary>
    public FreeChipsBonusModel freeChipsBonusModel;
    /// <summary>
    /// Replaced as a whole each time BranchIO loads the credits.
    /// </summary>
    public BranchRedeemPointsModel branchRedeemPointsModel;
    public FriendsListModel friendsListModel;
    public FriendRequestSentListModel friendRequestSentListModel;
    public FriendRequestReceivedListModel friendRequestReceivedListModel;
    public FriendRequestUpdateModel friendRequestUpdateModel;
    public InAppOfferModel regularInAppOfferModel;
    public IAPModel regularOfferModel;

    public SelectedRoomModel selectedRoomModel;
    public SelectedRoomInfoModel selectedRoomInfoModel;

    public bool isLobbyView;
    public bool isQuickPlay;
    public bool isFBVerified;
    public bool isGoldIAP;
    public bool isRegularIAP;
    public bool isPopupDisabled;
    public bool hasFetchedAvatars;
    public bool hasFetchedGifts;
    public bool hasFullAchievements;
}
