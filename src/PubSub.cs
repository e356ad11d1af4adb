/*
 * Routes typed events between publishers and subscribers through one Unity component that survives
 * scene loads. The first Awake creates a subscription object per event kind in static fields,
 * hooks scene loading and claims the static instance, while later copies destroy themselves.
 * Subscribe, Unsubscribe and Broadcast take a PubSubSubscriptionsType, pick the matching static
 * subscription in a switch and cast the untyped callback or payload to that kind's delegate or
 * model type before handing it on. BroadcastMainModel pushes many parts of a MainModel at once,
 * and OnSceneLoaded turns each scene load into a scene-change broadcast. Every static method
 * depends on Init having run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Awake keeps a single instance alive across scene loads. Every subscription field is static, so
/// callers use the static methods rather than a reference to this component.
/// </summary>
public class PubSub : MonoBehaviour
{
    /// <summary>
    /// Stays null until the first Awake assigns it. Later Awake calls compare against it to decide
    /// whether their own GameObject is a duplicate to destroy.
    /// </summary>
    public static PubSub instance = null;
    
    
    /// <summary>
    /// Each subscription field is static and stays null until Init assigns it, so a Subscribe,
    /// Unsubscribe or Broadcast call for any kind before the first Awake throws a
    /// NullReferenceException. Field names do not always match the enum names used in the switches:
    /// USER_CREDITS_REDEEM routes to branchRedeemPointsSubcription, BUDDY_LIST_REQUEST_UPDATE to
    /// buddyListUpdateSubcription and LEADERBOARD_RANK to leaderboardRankSubscription.
    /// </summary>
    private static UserProfileSubscription userProfileSubscription;
    private static GamesSubscription gamesSubscription;
    private static ServerChannelEventSubscription serverChannelEventSubscription;
    private static ClientChannelEventSubscription clientChannelEventSubscription;
    private static SceneChangeSubscription sceneChangeSubscription;
    private static IAPProductListSubscription iapProductListSubscription;
    private static IAPResultSubscription iapResultSubscription;
    private static VideoWatchSubscription videoWatchSubscription;
    private static SettingsSubscription settingsSubscription;
    private static MarketingAutomationSubscription marketingAutomationSubscription;
    private static UserStatsSubscription userStatsSubscription;
    private static EffectsSubscription effectsSubscription;
    private static SnackbarSubscription snackBarSubscription;
    private static ProgressLoadingSubscription progressLoadingSubscription;
    private static BonusSubscription bonusSubscription;
    private static AvatarsSubscription avatarsSubscription;
    private static GiftsSubscription giftsSubscription;
    private static ChatCaptionsSubscription chatCaptionsSubscription;
    private static UserAchievementsSubscription userAchievementsSubscription;
    private static AvatarSelectedSubscription avatarSelectedSubscription;
    private static BranchDeepLinkSubscription branchDeepLinkSubscription;
    private static PopUpSubscription popUpSubscription;
    private static PhoenixConnectionSubscription phoenixConnectionSubscription;
    private static IAPServerPurchaseSubscription iapServerPurchaseSubscription;
    private static NetworkConnectionSubscription networkConnectionSubscription;
    private static AuthTokenExpiredSubscription authTokenExpiredSubscription;
    private static AuthTokenUpdatedSubscription authTokenUpdatedSubscription;
    private static LobbyViewItemClickSubscription lobbyViewItemClickSubscription;
    private static CustomMusicSubscription customMusicSubscription;
    private static UserLeaderboardRankSubscription leaderboardRankSubscription;
    private static TournamentStatsSubscription tournamentStatsSubscription;
    private static UserRewardSubscription userRewardSubscription;
    private static MessageCentreSubscription messageCentreSubscription;
    private static MessageCentreNotificationSubscription messageCentreNotificationSubscription;
    private static FbSessionSubscription fbSessionSubscription;
    private static MAImageSubscription maImageSubscription;
    private static MAGameParametersSubscription maGameParametersSubscription;
    private static LevelUpClaimsSubscription levelUpClaimsSubscription;
    private static BranchRedeemPointsSubscription branchRedeemPointsSubcription;
    private static BuddyListUpdateSubcription buddyListUpdateSubcription;
    private static EmojisSubscription emojisSubscription;
    /// <summary>
    /// Name of the last scene reported by OnSceneLoaded. It is null until the first scene-load
    /// event arrives.
    /// </summary>
    private static string currentSceneName;

    /// <summary>
    /// Singleton setup that Unity runs when the component wakes. Only the first instance creates
    /// the subscriptions and adds the sceneLoaded handler, so each scene load is announced once
    /// rather than once per duplicate component.
    /// </summary>
    private void Awake()
    {
        //Check if instance already exists
        if (instance == null)
        {
            
            // Runs before instance is assigned, so once instance is non-null every subscription
            // object already exists and the static methods can dereference their fields.
            Init();
            //If instance doesnt exist, set instance to this
            SceneManager.sceneLoaded += OnSceneLoaded;
            // Claimed only after Init and the handler hookup have both finished.
            instance = this;
        }
        
        else if (instance != this)
           Destroy(gameObject);

        // Stops the surviving object from being unloaded with its scene, so the component whose
        // OnSceneLoaded is hooked to sceneLoaded stays alive across scene changes.
        DontDestroyOnLoad(gameObject);
        
    }

    /// <summary>
    /// Creates a fresh subscription object for every event kind. It is public and does not check
    /// for earlier runs, so calling it again replaces each static field with a new object. Later
    /// Subscribe and Broadcast calls then route to the new objects, not to the ones earlier callers
    /// subscribed through.
    /// </summary>
    public void Init()
    {
        userProfileSubscription = new UserProfileSubscription();
        userStatsSubscription = new UserStatsSubscription();
        gamesSubscription = new GamesSubscription();
        iapResultSubscription = new IAPResultSubscription();
        videoWatchSubscription = new VideoWatchSubscription();
        iapProductListSubscription = new IAPProductListSubscription();
        serverChannelEventSubscription = new ServerChannelEventSubscription();
        clientChannelEventSubscription = new ClientChannelEventSubscription();
        sceneChangeSubscription = new SceneChangeSubscription();
        settingsSubscription = new SettingsSubscription();
        marketingAutomationSubscription = new MarketingAutomationSubscription();
        effectsSubscription = new EffectsSubscription();
        snackBarSubscription = new SnackbarSubscription();
        progressLoadingSubscription = new ProgressLoadingSubscription();
        bonusSubscription = new BonusSubscription();
        avatarsSubscription = new AvatarsSubscription();
        giftsSubscription = new GiftsSubscription();
        userAchievementsSubscription = new UserAchievementsSubscription();
        chatCaptionsSubscription = new ChatCaptionsSubscription();
        avatarSelectedSubscription = new AvatarSelectedSubscription();
        branchDeepLinkSubscription = new BranchDeepLinkSubscription();
        phoenixConnectionSubscription = new PhoenixConnectionSubscription();
        iapServerPurchaseSubscription = new IAPServerPurchaseSubscription();
        popUpSubscription = new PopUpSubscription();
        networkConnectionSubscription = new NetworkConnectionSubscription();
        authTokenExpiredSubscription = new AuthTokenExpiredSubscription();
        authTokenUpdatedSubscription = new AuthTokenUpdatedSubscription();
        lobbyViewItemClickSubscription = new LobbyViewItemClickSubscription();
        customMusicSubscription = new CustomMusicSubscription();
        leaderboardRankSubscription = new UserLeaderboardRankSubscription();
        tournamentStatsSubscription = new TournamentStatsSubscription();
        userRewardSubscription = new UserRewardSubscription();
        messageCentreSubscription = new MessageCentreSubscription();
        messageCentreNotificationSubscription = new MessageCentreNotificationSubscription();
        fbSessionSubscription = new FbSessionSubscription();
        maImageSubscription = new MAImageSubscription();
        maGameParametersSubscription = new MAGameParametersSubscription();
        levelUpClaimsSubscription = new LevelUpClaimsSubscription();
        branchRedeemPointsSubcription = new BranchRedeemPointsSubscription();
        buddyListUpdateSubcription = new BuddyListUpdateSubcription();
        emojisSubscription = new EmojisSubscription();
    }

    /// <summary>
    /// Registers a callback for one event kind. The callback arrives as System.Delegate and is cast
    /// to the delegate type that kind expects, such as UserProfileDelegate for USER_PROFILE. A
    /// delegate of any other type throws InvalidCastException, and a null callback passes the cast
    /// as null. The switch has no default, so an enum value without a case matches nothing and the
    /// call is silently ignored.
    /// </summary>
    public static void Subscribe(PubSubSubscriptionsType subcription, System.Delegate callback)
    {
        switch (subcription)
        {
            // Each case pairs an enum value with one subscription field and one delegate type.
            // Unsubscribe and Broadcast must keep the same pairing, or a callback added here could
            // not be removed or reached.
            case PubSubSubscriptionsType.USER_PROFILE:
                // The cast is evaluated before the call, so a wrong delegate type throws without
                // touching this subscription.
                userProfileSubscription.Subscribe((UserProfileDelegate)callback);
                break;
            case PubSubSubscriptionsType.USER_STATS:
                userStatsSubscription.Subscribe((UserStatsDelegate)callback);
                break;
            case PubSubSubscriptionsType.TOURNAMENT_STATS:
                tournamentStatsSubscription.Subscribe((TournamentStatsDelegate)callback);
                break;
            case PubSubSubscriptionsType.LEADERBOARD_RANK:
                // LEADERBOARD_RANK callbacks are LeaderboardRankDelegate, stored on a
                // UserLeaderboardRankSubscription.
                leaderboardRankSubscription.Subscribe((LeaderboardRankDelegate)callback);
                break;            
            case PubSubSubscriptionsType.GAMES:
                gamesSubscription.Subscribe((GamesDelegate)callback);
                break;            
            case PubSubSubscriptionsType.IAP_RESULT:
                iapResultSubscription.Subscribe((IAPResultDelegate)callback);
                break;            
            case PubSubSubscriptionsType.VIDEO_WATCH:
                // VIDEO_WATCH subscribers register a VideoWatchResultDelegate, and Broadcast later
                // sends them a string payload.
                videoWatchSubscription.Subscribe((VideoWatchResultDelegate)callback);
                break;            
            case PubSubSubscriptionsType.IAP_PRODUCT_LIST:
                iapProductListSubscription.Subscribe((IAPProductListDelegate)callback);
                break;            
            case PubSubSubscriptionsType.SERVER_CHANNEL_EVENT:
                serverChannelEventSubscription.Subscribe((ServerChannelEventDelegate)callback);
                break;            
            case PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT:
                clientChannelEventSubscription.Subscribe((ClientChannelEventDelegate)callback);
                break;            
            case PubSubSubscriptionsType.SCENE_CHANGE:
                // Scene-change subscribers are fed by OnSceneLoaded rather than by Broadcast,
                // which has no SCENE_CHANGE case.
                sceneChangeSubscription.Subscribe((SceneChangeDelegate) callback);
                break;            
            case PubSubSubscriptionsType.SETTINGS:
                settingsSubscription.Subscribe((SettingsDelegate)callback);
                break;            
            case PubSubSubscriptionsType.MARKETING_AUTOMATION:
                marketingAutomationSubscription.Subscribe((MarketingAutomationDelegate)callback);
                break;            
            case PubSubSubscriptionsType.EFFECTS:
                effectsSubscription.Subscribe((EffectsDelegate)callback);
                break;
            case PubSubSubscriptionsType.SNACKBAR:
                snackBarSubscription.Subscribe((SnackbarDelegate)callback);
                break;
            case PubSubSubscriptionsType.PROGRESS_LOADING:
                progressLoadingSubscription.Subscribe((ProgressLoadingDelegate)callback);
                break;
            case PubSubSubscriptionsType.BONUS:
                bonusSubscription.Subscribe((BonusDelegate)callback);
                break;
            case PubSubSubscriptionsType.AVATARS:
                avatarsSubscription.Subscribe((AvatarsDelegate)callback);
                break;
            case PubSubSubscriptionsType.GIFTS:
                giftsSubscription.Subscribe((GiftsDelegate)callback);
                break;
            case PubSubSubscriptionsType.USER_ACHIEVEMENTS:
                userAchievementsSubscription.Subscribe((UserAchievementsDelegate)callback);
                break;
            case PubSubSubscriptionsType.CHAT_CAPTIONS:
                chatCaptionsSubscription.Subscribe((ChatCaptionsDelegate)callback);
                break;
            case PubSubSubscriptionsType.AVATAR_SELECTED:
                avatarSelectedSubscription.Subscribe((AvatarSelectedDelegate) callback);
                break;            
            case PubSubSubscriptionsType.BRANCH_DEEP_LINK:
                branchDeepLinkSubscription.Subscribe((BranchDeepLinkDelegate) callback);
                break;           
            case PubSubSubscriptionsType.MA_IMAGE_MESSAGE:
                maImageSubscription.Subscribe((MAImageMessageDelegate) callback);
                break;            
            case PubSubSubscriptionsType.MA_GAME_PARAMETERS:
                maGameParametersSubscription.Subscribe((MAGameParametersDelegate) callback);
                break;            
            case PubSubSubscriptionsType.POP_UP:
                popUpSubscription.Subscribe((PopUpDelegate) callback);
                break;            
            case PubSubSubscriptionsType.PHOENIX_CONNECTION:
                phoenixConnectionSubscription.Subscribe((PhoenixConnectionDelegate) callback);
                break;
            
            case PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT:
                iapServerPurchaseSubscription.Subscribe((IAPServerPurchaseDelegate) callback);
                break;
            case PubSubSubscriptionsType.NETWORK_CONNECTION:
                networkConnectionSubscription.Subscribe((NetworkConnectionDelegate) callback);
                break;
            case PubSubSubscriptionsType.AUTH_TOKEN_EXPIRED:
                authTokenExpiredSubscription.Subscribe((AuthTokenExpiredDelegate)callback);
                break;
            case PubSubSubscriptionsType.AUTH_TOKEN_UPDATED:
                authTokenUpdatedSubscription.Subscribe((AuthTokenUpdatedDelegate) callback);
                break;
            case PubSubSubscriptionsType.LOBBY_ITEM_CLICK:
                lobbyViewItemClickSubscription.Subscribe((LobbyViewItemClickDelegate) callback);
                break;
            case PubSubSubscriptionsType.CUSTOM_MUSIC:
                customMusicSubscription.Subscribe((CustomMusicDelegate) callback);
                break;
            case PubSubSubscriptionsType.USER_REWARDS:
                userRewardSubscription.Subscribe((UserRewardDelegate) callback);
                break;
            case PubSubSubscriptionsType.MESSAGE_CENTRE:
                messageCentreSubscription.Subscribe((MessageCentreDelegate) callback);
                break;
            case PubSubSubscriptionsType.MESSAGE_CENTRE_NOTIFICATION:
                messageCentreNotificationSubscription.Subscribe((MessageCentreNotificationDelegate) callback);
                break;
            case PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION:
                fbSessionSubscription.Subscribe((FbSessionDelegate) callback);
                break;
            case PubSubSubscriptionsType.LEVEL_UP_CLAIMS:
                levelUpClaimsSubscription.Subscribe((LevelUpClaimsDelegate) callback);
                break;
            case PubSubSubscriptionsType.USER_CREDITS_REDEEM:
                // USER_CREDITS_REDEEM is served by the branch redeem-points subscription, so the
                // enum name and the field name differ.
                branchRedeemPointsSubcription.Subscribe((BranchRedeemPointsDelegate) callback);
                break;
            case PubSubSubscriptionsType.BUDDY_LIST_REQUEST_UPDATE:
                buddyListUpdateSubcription.Subscribe((BuddyListRequestUpdateDelegate) callback);
                break;
            case PubSubSubscriptionsType.CHAT_EMOJI:
                emojisSubscription.Subscribe((EmojisDelegate) callback);
                break;
        }
    }

 

    /// <summary>
    /// Removes a callback for one event kind, mirroring Subscribe case by case. Each kind has its
    /// own subscription object, so callers must pass the same enum value they used in Subscribe.
    /// The cast rules match Subscribe: a delegate of the wrong type throws InvalidCastException,
    /// and an unmatched enum value does nothing.
    /// </summary>
    public static void Unsubscribe(PubSubSubscriptionsType subcription, System.Delegate callback)
    {
        switch (subcription)
        {
            case PubSubSubscriptionsType.USER_PROFILE:
                userProfileSubscription.Unsubscribe((UserProfileDelegate)callback);
                break;
            case PubSubSubscriptionsType.USER_STATS:
                userStatsSubscription.Unsubscribe((UserStatsDelegate)callback);
                break;
            case PubSubSubscriptionsType.TOURNAMENT_STATS:
                tournamentStatsSubscription.Unsubscribe((TournamentStatsDelegate)callback);
                break;
            case PubSubSubscriptionsType.LEADERBOARD_RANK:
                leaderboardRankSubscription.Unsubscribe((LeaderboardRankDelegate)callback);
                break;            
            case PubSubSubscriptionsType.GAMES:
                gamesSubscription.Unsubscribe((GamesDelegate)callback);
                break;            
            case PubSubSubscriptionsType.IAP_RESULT:
                iapResultSubscription.Unsubscribe((IAPResultDelegate)callback);
                break;            
            case PubSubSubscriptionsType.VIDEO_WATCH:
                videoWatchSubscription.Unsubscribe((VideoWatchResultDelegate)callback);
                break;            
            case PubSubSubscriptionsType.IAP_PRODUCT_LIST:
                iapProductListSubscription.Unsubscribe((IAPProductListDelegate)callback);
                break;            
            case PubSubSubscriptionsType.SERVER_CHANNEL_EVENT:
                serverChannelEventSubscription.Unsubscribe((ServerChannelEventDelegate)callback);
                break;            
            case PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT:
                clientChannelEventSubscription.Unsubscribe((ClientChannelEventDelegate)callback);
                break;            
            case PubSubSubscriptionsType.SCENE_CHANGE:
                // SCENE_CHANGE has a case here as in Subscribe, so scene-change listeners are
                // removed the same way as any other listener.
                sceneChangeSubscription.Unsubscribe((SceneChangeDelegate) callback);
                break;            
            case PubSubSubscriptionsType.SETTINGS:
                settingsSubscription.Unsubscribe((SettingsDelegate)callback);
                break;            
            case PubSubSubscriptionsType.MARKETING_AUTOMATION:
                marketingAutomationSubscription.Unsubscribe((MarketingAutomationDelegate)callback);
                break;            
            case PubSubSubscriptionsType.EFFECTS:
                effectsSubscription.Unsubscribe((EffectsDelegate)callback);
                break;
            case PubSubSubscriptionsType.SNACKBAR:
                snackBarSubscription.Unsubscribe((SnackbarDelegate)callback);
                break;
            case PubSubSubscriptionsType.PROGRESS_LOADING:
                progressLoadingSubscription.Unsubscribe((ProgressLoadingDelegate)callback);
                break;
            case PubSubSubscriptionsType.BONUS:
                bonusSubscription.Unsubscribe((BonusDelegate)callback);
                break;
            case PubSubSubscriptionsType.AVATARS:
                avatarsSubscription.Unsubscribe((AvatarsDelegate)callback);
                break;
            case PubSubSubscriptionsType.GIFTS:
                giftsSubscription.Unsubscribe((GiftsDelegate)callback);
                break;
            case PubSubSubscriptionsType.USER_ACHIEVEMENTS:
                userAchievementsSubscription.Unsubscribe((UserAchievementsDelegate)callback);
                break;
            case PubSubSubscriptionsType.CHAT_CAPTIONS:
                chatCaptionsSubscription.Unsubscribe((ChatCaptionsDelegate)callback);
                break;
            case PubSubSubscriptionsType.AVATAR_SELECTED:
                avatarSelectedSubscription.Unsubscribe((AvatarSelectedDelegate) callback);
                break;            
            case PubSubSubscriptionsType.BRANCH_DEEP_LINK:
                branchDeepLinkSubscription.Unsubscribe((BranchDeepLinkDelegate) callback);
                break;           
            case PubSubSubscriptionsType.MA_IMAGE_MESSAGE:
                maImageSubscription.Unsubscribe((MAImageMessageDelegate) callback);
                break;            
            case PubSubSubscriptionsType.MA_GAME_PARAMETERS:
                maGameParametersSubscription.Unsubscribe((MAGameParametersDelegate) callback);
                break;            
            case PubSubSubscriptionsType.POP_UP:
                popUpSubscription.Unsubscribe((PopUpDelegate) callback);
                break;            
            case PubSubSubscriptionsType.PHOENIX_CONNECTION:
                phoenixConnectionSubscription.Unsubscribe((PhoenixConnectionDelegate) callback);
                break;
            
            case PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT:
                iapServerPurchaseSubscription.Unsubscribe((IAPServerPurchaseDelegate) callback);
                break;
            case PubSubSubscriptionsType.NETWORK_CONNECTION:
                networkConnectionSubscription.Unsubscribe((NetworkConnectionDelegate) callback);
                break;
            case PubSubSubscriptionsType.AUTH_TOKEN_EXPIRED:
                authTokenExpiredSubscription.Unsubscribe((AuthTokenExpiredDelegate)callback);
                break;
            case PubSubSubscriptionsType.AUTH_TOKEN_UPDATED:
                authTokenUpdatedSubscription.Unsubscribe((AuthTokenUpdatedDelegate) callback);
                break;
            case PubSubSubscriptionsType.LOBBY_ITEM_CLICK:
                lobbyViewItemClickSubscription.Unsubscribe((LobbyViewItemClickDelegate) callback);
                break;
            case PubSubSubscriptionsType.CUSTOM_MUSIC:
                customMusicSubscription.Unsubscribe((CustomMusicDelegate) callback);
                break;
            case PubSubSubscriptionsType.USER_REWARDS:
                userRewardSubscription.Unsubscribe((UserRewardDelegate) callback);
                break;
            case PubSubSubscriptionsType.MESSAGE_CENTRE:
                messageCentreSubscription.Unsubscribe((MessageCentreDelegate) callback);
                break;
            case PubSubSubscriptionsType.MESSAGE_CENTRE_NOTIFICATION:
                messageCentreNotificationSubscription.Unsubscribe((MessageCentreNotificationDelegate) callback);
                break;
            case PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION:
                fbSessionSubscription.Unsubscribe((FbSessionDelegate) callback);
                break;
            case PubSubSubscriptionsType.LEVEL_UP_CLAIMS:
                levelUpClaimsSubscription.Unsubscribe((LevelUpClaimsDelegate) callback);
                break;
            case PubSubSubscriptionsType.USER_CREDITS_REDEEM:
                branchRedeemPointsSubcription.Unsubscribe((BranchRedeemPointsDelegate) callback);
                break;
            case PubSubSubscriptionsType.BUDDY_LIST_REQUEST_UPDATE:
                buddyListUpdateSubcription.Unsubscribe((BuddyListRequestUpdateDelegate) callback);
                break;
            case PubSubSubscriptionsType.CHAT_EMOJI:
                emojisSubscription.Unsubscribe((EmojisDelegate) callback);
                break;
        }
    }

    
    /// <summary>
    /// Hands one payload to the subscription object of the given kind. The payload arrives as
    /// System.Object and is cast to that kind's model type, for example UserStatsModel for
    /// USER_STATS. A payload of another type throws InvalidCastException before the subscription is
    /// called, and null passes the cast for reference types. The switch has neither a SCENE_CHANGE
    /// case nor a default, so broadcasting SCENE_CHANGE or any unmatched value does nothing.
    /// </summary>
    public static void Broadcast(PubSubSubscriptionsType subcription, System.Object data)
    {
       switch (subcription)
       {
           case PubSubSubscriptionsType.USER_PROFILE:
               // A null payload reaches profile subscribers as null, the same as when
               // BroadcastMainModel passes a null model.userProfile.
               userProfileSubscription.Broadcast((UserProfile) data);
               break;
           case PubSubSubscriptionsType.USER_STATS:
               userStatsSubscription.Broadcast((UserStatsModel) data);
               break;
           case PubSubSubscriptionsType.TOURNAMENT_STATS:
               tournamentStatsSubscription.Broadcast((TournamentStatsModel) data);
               break;
           case PubSubSubscriptionsType.LEADERBOARD_RANK:
               leaderboardRankSubscription.Broadcast((LeaderboardRankModel) data);
               break;            
           case PubSubSubscriptionsType.GAMES:
               gamesSubscription.Broadcast((GamesModel) data);
               break;            
           case PubSubSubscriptionsType.IAP_RESULT:
               iapResultSubscription.Broadcast((IAPResult) data);
               break;            
           case PubSubSubscriptionsType.VIDEO_WATCH:
               // A VIDEO_WATCH broadcast first sends null to the IAP result subscription, so IAP
               // result callbacks must accept a null IAPResult. The cast to string happens after
               // that call, so Broadcast(VIDEO_WATCH, 5) still reaches IAP result subscribers with
               // null and only then throws InvalidCastException.
               iapResultSubscription.Broadcast(null);
               videoWatchSubscription.Broadcast((string) data);
               break;            
           case PubSubSubscriptionsType.IAP_PRODUCT_LIST:
               iapProductListSubscription.Broadcast((IAPsModel) data);
               break;            
           case PubSubSubscriptionsType.SERVER_CHANNEL_EVENT:
               serverChannelEventSubscription.Broadcast((ServerChannelEvent) data);
               break;            
           case PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT:
               clientChannelEventSubscription.Broadcast((ClientChannelEvent) data);
               break;
           case PubSubSubscriptionsType.SETTINGS:
               settingsSubscription.Broadcast((SettingsModel) data);
               break;            
           case PubSubSubscriptionsType.MARKETING_AUTOMATION:
               marketingAutomationSubscription.Broadcast((MarketingAutomationEvent) data);
               break;            
           case PubSubSubscriptionsType.EFFECTS:
               effectsSubscription.Broadcast((EffectsEvent) data);
               break;
           case PubSubSubscriptionsType.SNACKBAR:
               snackBarSubscription.Broadcast((SnackbarMessageModel) data);
               break;
           case PubSubSubscriptionsType.PROGRESS_LOADING:
               progressLoadingSubscription.Broadcast((ProgressLoadingEvent) data);
               break;
           case PubSubSubscriptionsType.BONUS:
               bonusSubscription.Broadcast((UserBonusModel) data);
               break;
           case PubSubSubscriptionsType.AVATARS:
               avatarsSubscription.Broadcast((AvatarsModel) data);
               break;
           case PubSubSubscriptionsType.GIFTS:
               giftsSubscription.Broadcast((GiftsModel) data);
               break;
           case PubSubSubscriptionsType.USER_ACHIEVEMENTS:
               userAchievementsSubscription.Broadcast((UserAchievementsModel) data);
               break;
           case PubSubSubscriptionsType.CHAT_CAPTIONS:
               chatCaptionsSubscription.Broadcast((ChatCaptionsModel) data);
               break;
           case PubSubSubscriptionsType.AVATAR_SELECTED:
               // AVATAR_SELECTED carries a single AvatarModel, while AVATARS carries a whole
               // AvatarsModel.
               avatarSelectedSubscription.Broadcast((AvatarModel) data);
               break;            
           case PubSubSubscriptionsType.BRANCH_DEEP_LINK:
               branchDeepLinkSubscription.Broadcast((BranchDeepLinkModel) data);
               break;           
           case PubSubSubscriptionsType.MA_IMAGE_MESSAGE:
               maImageSubscription.Broadcast((MAImageMessageModel) data);
               break;            
           case PubSubSubscriptionsType.MA_GAME_PARAMETERS:
               maGameParametersSubscription.Broadcast((MAGameParametersModel) data);
               break;            
           case PubSubSubscriptionsType.POP_UP:
               popUpSubscription.Broadcast((PopUpModel) data);
               break;            
           case PubSubSubscriptionsType.PHOENIX_CONNECTION:
               phoenixConnectionSubscription.Broadcast((PhoenixConnectionModel) data);
               break;
            
           case PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT:
               iapServerPurchaseSubscription.Broadcast((IAPServerPurchaseEvent) data);
               break;
           case PubSubSubscriptionsType.NETWORK_CONNECTION:
               networkConnectionSubscription.Broadcast((NetworkConnectionModel) data);
               break;
           case PubSubSubscriptionsType.AUTH_TOKEN_EXPIRED:
               authTokenExpiredSubscription.Broadcast((AuthTokenExpiredModel)data);
               break;
           case PubSubSubscriptionsType.AUTH_TOKEN_UPDATED:
               authTokenUpdatedSubscription.Broadcast((AuthTokenUpdatedModel) data);
               break;
           case PubSubSubscriptionsType.LOBBY_ITEM_CLICK:
               lobbyViewItemClickSubscription.Broadcast((LobbyViewItemClickModel) data);
               break;
           case PubSubSubscriptionsType.CUSTOM_MUSIC:
               customMusicSubscription.Broadcast((CustomMusicModel) data);
               break;
           case PubSubSubscriptionsType.USER_REWARDS:
               userRewardSubscription.Broadcast((UserRewardModel) data);
               break;
           case PubSubSubscriptionsType.MESSAGE_CENTRE:
               messageCentreSubscription.Broadcast((MessageCentreModel) data);
               break;
           case PubSubSubscriptionsType.MESSAGE_CENTRE_NOTIFICATION:
               messageCentreNotificationSubscription.Broadcast((MessageCentreNotificationModel) data);
               break;
           case PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION:
               fbSessionSubscription.Broadcast((FbSessionModel) data);
               break;
           case PubSubSubscriptionsType.LEVEL_UP_CLAIMS:
               levelUpClaimsSubscription.Broadcast((LevelUpClaimsModel) data);
               break;
           case PubSubSubscriptionsType.USER_CREDITS_REDEEM:
               branchRedeemPointsSubcription.Broadcast((BranchRedeemPointsModel) data);
               break;
           case PubSubSubscriptionsType.BUDDY_LIST_REQUEST_UPDATE:
               // BUDDY_LIST_REQUEST_UPDATE payloads are FriendRequestUpdateModel, the same type
               // BroadcastMainModel takes from model.friendRequestUpdateModel.
               buddyListUpdateSubcription.Broadcast((FriendRequestUpdateModel) data);
               break;
           case PubSubSubscriptionsType.CHAT_EMOJI:
               emojisSubscription.Broadcast((EmojisModel) data);
               break;

        }
    }

    /// <summary>
    /// Pushes each part of a MainModel, plus a separately supplied achievements model, to its
    /// subscription in one pass. It calls the subscription objects directly, so Broadcast's casts
    /// are skipped and MainModel's field types decide what each subscriber gets. The subscriptions
    /// are called in the order of the lines below. A null model throws NullReferenceException on
    /// the first line before anything is sent, while null parts are passed on as null. Kinds not
    /// listed, such as scene change or network connection, get nothing from this call.
    /// </summary>
    public static void BroadcastMainModel(MainModel model, UserAchievementsModel userAchievements)
    {
        gamesSubscription.Broadcast(model.gamesModel);
        userProfileSubscription.Broadcast(model.userProfile);
        userStatsSubscription.Broadcast(model.userStatsModel);
        settingsSubscription.Broadcast(model.settingsModel);
        iapProductListSubscription.Broadcast(model.iapsModel);
        bonusSubscription.Broadcast(model.userBonusModel);
        chatCaptionsSubscription.Broadcast(model.chatCaptionsModel);
        avatarsSubscription.Broadcast(model.avatarsModel);
        giftsSubscription.Broadcast(model.giftsModel);
        // Achievements come from the separate argument, not from the model.
        userAchievementsSubscription.Broadcast(userAchievements);
        leaderboardRankSubscription.Broadcast(model.leaderboardRankModel);
        tournamentStatsSubscription.Broadcast(model.tournamentStatsModel);
        buddyListUpdateSubcription.Broadcast(model.friendRequestUpdateModel);
        emojisSubscription.Broadcast(model.emojisModel);
    }
    
    
    /// <summary>
    /// Handler added to SceneManager.sceneLoaded by the first Awake only. It records the new
    /// scene's name and broadcasts it to scene-change subscribers as a plain string, so loading a
    /// scene named Menu sends "Menu". The load mode is not checked, so additive loads are announced
    /// as well.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        currentSceneName = scene.name;
        // Sends the stored field rather than reading scene.name again, so subscribers and
        // currentSceneName agree for this load.
        sceneChangeSubscription.Broadcast(currentSceneName);
    }

}
