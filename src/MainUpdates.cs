/*
 * Holds one persistent MainUpdates: the first instance builds the MainModel and survives scene
 * loads, and later copies destroy themselves. While enabled, it listens for server channel events
 * and scene changes. Each handled event goes by type to a static parser that writes into the
 * shared model, and then the whole model is broadcast again. Joining the user updates channel
 * fires the lobby data requests. A received IAP catalogue is also saved to PersistantPlayerPref,
 * so the next Init starts from it.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Keeps the app-wide MainModel. Every server event that carries lobby data is parsed into it by
/// the static *Updates parsers and the whole model is broadcast again. Once the user updates
/// channel is joined (after each sign-in) it asks the server for the lobby data.
/// </summary>
public class MainUpdates : MonoBehaviour {

    public static MainUpdates instance;

    public MainModel mainModel;

    private ServerChannelEventDelegate serverChannelEventDelegate;
    private SceneChangeDelegate sceneChangeDelegate;

    void Awake () {
        // Only the first instance runs Init, so a scene that brings another copy does not reset
        // the model the app already holds.
        if (instance == null) {
            instance = this;
            Init ();
        } else if (instance != this) {
            Destroy (gameObject);
        }
        DontDestroyOnLoad (gameObject);
    }

    /// <summary>
    /// Starts from the local defaults and the catalogues saved by the last run.
    /// </summary>
    public void Init () {
        // Init builds a fresh model, so calling it again drops everything received from the
        // server.
        mainModel = new MainModel ();
        mainModel.appVersion = Application.version;
        mainModel.userProfile = UserProfileUpdates.getInitialModel ();
        mainModel.userStatsModel = UserStatsUpdates.getInitialStatsModel ();
        mainModel.tournamentStatsModel = TournamentStatsUpdates.getInitialTournamentStatsModel ();
        mainModel.userBonusModel = BonusUpdates.getInitialModel ();
        mainModel.gamesModel = GamesUpdates.getInitialGamesModel ();
        mainModel.chatCaptionsModel = ChatCaptionsUpdates.getInitialChatCaptions ();
        mainModel.giftsModel = GiftUpdates.getInitialGifts ();
        mainModel.leaderboardRankModel = LeaderboardRankUpdate.getInitialLeaderboardRank ();
        mainModel.adsModel = AdsUpdates.getInitialAdsModel ();
        mainModel.userAchievementsUnlockedModel = UserAchievementsUnlockedUpdates.getInitialUserAchievementsUnlocked ();
        mainModel.friendsListModel = new FriendsListModel ();
        mainModel.friendRequestSentListModel = new FriendRequestSentListModel ();
        mainModel.friendRequestReceivedListModel = new FriendRequestReceivedListModel ();
        // When PersistantPlayerPref.instance is missing here, the saved catalogues and the
        // settings stay null until server events fill them.
        if (PersistantPlayerPref.instance != null) {
            mainModel.avatarsModel = AvatarUpdates.getInitialAvatars (PersistantPlayerPref.instance.FetchAvatarsData ());
            mainModel.achievementsModel = AchievementsUpdates.getInitialAchievements (PersistantPlayerPref.instance.FetchAchievementsData ());
            // A missing or unreadable saved IAP string yields null rather than an exception; see
            // parseIAPs.
            mainModel.iapsModel = parseIAPs (PersistantPlayerPref.instance.FetchIAPData ());
            mainModel.settingsModel = SettingsUpdates.getCurrentSettings ();
        }
    }

    public void OnEnable () {
        // The delegates are kept in fields so OnDisable unsubscribes the very objects that were
        // subscribed.
        serverChannelEventDelegate = new ServerChannelEventDelegate (onServerChannelEvent);
        PubSub.Subscribe (PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
        sceneChangeDelegate = new SceneChangeDelegate (onSceneChange);
        PubSub.Subscribe (PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    /// <summary>
    /// A disabled instance no longer hears server events, so the model misses any change sent while
    /// it is off.
    /// </summary>
    void OnDisable () {
        PubSub.Unsubscribe (PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
        PubSub.Unsubscribe (PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
    }

    /// <summary>
    /// The views of a new scene subscribe as they are enabled; the model is broadcast once the
    /// scene is loaded, so they show what is already known.
    /// </summary>
    void onSceneChange (string sceneName) {
        // A later copy (a Splash scene loaded again), gone at the end of the frame, has no model.
        if (instance == this) {
            BroadcastMainModel ();
        }
    }

    /// <summary>
    /// A new player is one who can still claim the welcome bonus.
    /// </summary>
    public bool isNewUser () {
        // Having no bonus model, or no welcome bonus in it, counts as not new.
        WelcomeBonusModel welcomeBonusModel = mainModel.userBonusModel == null ? null : mainModel.userBonusModel.welcomeBonusModel;
        return welcomeBonusModel != null && welcomeBonusModel.eligible;
    }

    public void onServerChannelEvent (ServerChannelEvent serverChannelEvent) {
        // The as cast gives null when the event data is not a ChannelResponse.
        ChannelResponse response = serverChannelEvent.data as ChannelResponse;
        switch (serverChannelEvent.eventType) {
        // Cases that end in return skip the broadcast; cases that end in break fall through to the
        // single BroadcastMainModel after the switch.
        case ServerChannelEventType.SuccesJoinUserUpdatesChannel:
            fetchLobbyData ();
            return;
        case ServerChannelEventType.SuccessGetLobbyInfo:
            // One lobby info reply fills profile, stats, tournament stats, leaderboard rank and
            // chat captions, and the model is then broadcast once.
            UserProfileUpdates.updateUserProfile (mainModel, response);
            UserStatsUpdates.updateUserStats (mainModel, response);
            TournamentStatsUpdates.updateTournamentStats (mainModel, response);
            LeaderboardRankUpdate.updateLeaderboardRank (mainModel, response);
            ChatCaptionsUpdates.updateChatCaptions (mainModel, response);
            break;
        case ServerChannelEventType.UpdateRooms:
            GamesUpdates.updateRooms (mainModel, response);
            break;
        case ServerChannelEventType.UpdateUserProfile:
            UserProfileUpdates.updateUserProfile (mainModel, response);
            break;
        case ServerChannelEventType.UpdateChipsAndGolds:
            UserProfileUpdates.updateChipsAndGolds (mainModel, response);
            break;
        case ServerChannelEventType.UpdateUserStats:
            UserStatsUpdates.updateUserStats (mainModel, response);
            break;
        case ServerChannelEventType.UpdateTournamentStats:
            TournamentStatsUpdates.updateTournamentStats (mainModel, response);
            break;
        case ServerChannelEventType.IAPsReceived:
            updateIAPs (response);
            break;
        case ServerChannelEventType.AvatarsReceived:
            AvatarUpdates.updateAvatars (mainModel, response);
            break;
        case ServerChannelEventType.GiftsReceived:
            GiftUpdates.updateGifts (mainModel, response);
            break;
        case ServerChannelEventType.GetEmojiChat:
            EmojiUpdates.updateEmojiChats (mainModel, response);
            break;
        case ServerChannelEventType.AchievementsReceived:
            AchievementsUpdates.updateAchievements (mainModel, response);
            break;
        case ServerChannelEventType.UserAchievementsUnlocked:
            UserAchievementsUnlockedUpdates.updateUserAchievementsUnlocked (mainModel, response);
            break;
        case ServerChannelEventType.UserAchievementNewUnlocked:
            UserAchievementsUnlockedUpdates.updateUserAchievementsUnlockedOnNewUnlock (mainModel, response);
            break;
        case ServerChannelEventType.UserAchievementStatusNewUnlocked:
            UserAchievementsUnlockedUpdates.updateUserAchievementsStatusUnlockedOnNewUnlock (mainModel, response);
            break;
        case ServerChannelEventType.UserAchievementToBeClaim:
            UserAchievementsUnlockedUpdates.updateUserAchievementsToBeClaim (mainModel, response);
            break;
        case ServerChannelEventType.BonusReply:
            BonusUpdates.updateUserBonus (mainModel, response);
            break;
        case ServerChannelEventType.UpdateClaimBonusReply:
            BonusUpdates.updateClaimBonus (mainModel, response);
            break;
        case ServerChannelEventType.DailyBonusClaimReply:
            // Unlike the other parsers, this one receives only the bonus model, not the whole
            // MainModel.
            BonusUpdates.updateUserDailyBonus (mainModel.userBonusModel, response);
            break;
        case ServerChannelEventType.LeaderboardRankReply:
            LeaderboardRankUpdate.updateLeaderboardRank (mainModel, response);
            break;
        case ServerChannelEventType.UpdateLeaderboardRank:
            LeaderboardRankUpdate.updateUserLeaderboardNewRank (mainModel, response);
            break;
        case ServerChannelEventType.LevelUp:
            LevelUpUpdates.handleLevelUp (mainModel, response);
            break;
        case ServerChannelEventType.LevelUpClaims:
            LevelUpUpdates.handleLevelUpClaims (mainModel, response);
            break;
        case ServerChannelEventType.AdShow:
            AdsUpdates.updateAdsModel (mainModel, response);
            break;
        case ServerChannelEventType.UpdateFriendRequest:
            UpdateFriendRequest.updateFriendsRequest (mainModel, response);
            break;
        case ServerChannelEventType.UpdateSettings:
            // The settings are read again locally; the response itself is not parsed.
            mainModel.settingsModel = SettingsUpdates.getCurrentSettings ();
            break;
        case ServerChannelEventType.ServerReconnect:
            // This only disconnects; the model is unchanged, so nothing is broadcast.
            NetworkManager.instance.Disconnect ();
            return;
        case ServerChannelEventType.ChannelClose:
            // Only a close of the user updates channel leads to a rejoin; closes of other channels
            // are ignored.
            if (response.topic == Topic.userUpdatesChannel) {
                PhoenixSocketConnectionHandler.instance.JoinNecessaryChannels (null);
            }
            return;
        default:
            // Unknown event types change nothing and broadcast nothing.
            return;
        }
        BroadcastMainModel ();
    }

    public void BroadcastMainModel () {
        // A new bundle is built on every broadcast, so listeners get the achievements catalogue
        // and the unlocked state together, alongside the main model.
        UserAchievementsModel userAchievementsModel = new UserAchievementsModel ();
        userAchievementsModel.achievementsModel = mainModel.achievementsModel;
        userAchievementsModel.userAchievementsUnlockedModel = mainModel.userAchievementsUnlockedModel;
        PubSub.BroadcastMainModel (mainModel, userAchievementsModel);
    }

    /// <summary>
    /// The lobby data: the user's profile and stats, the games, the IAP catalogue, the avatars
    /// and the gifts. Each reply comes back as a server event.
    /// </summary>
    private void fetchLobbyData () {
        // All five requests go out at once with no callbacks, so nothing here waits for a reply or
        // orders the replies.
        new LobbyGetInfoApi ().getLobbyInfo (LobbyChannel.getLobbyInfo (), null, null, null);
        // Games use their own open, request and leave triple and wait for the games reply event.
        new ChannelRequestHandler (GamesChannel.open (), GamesChannel.getGames (), GamesChannel.leave ()).execute (EventReply.games, null, null, null);
        // A null time stamp is sent when no catalogue is held yet, for example on a first run with
        // nothing saved.
        string iapTimeStamp = mainModel.iapsModel == null ? null : mainModel.iapsModel.timeStamp;
        new IAPGetIAPsApi ().sendGetIAPs (IAPChannel.getIAPs (iapTimeStamp), null, null, null);
        string avatarsTimeStamp = mainModel.avatarsModel == null ? null : mainModel.avatarsModel.timeStamp;
        new FetchAvatarsApi ().getAllAvatars (avatarsTimeStamp, null, null, null);
        // Gifts are asked for directly on the user updates channel, without a request handler.
        UserUpdatesChannel.getGifts ();
    }

    private void updateIAPs (ChannelResponse response) {
        // A failed reply keeps the current catalogue. A successful reply that does not parse also
        // keeps it and is not saved.
        if ((bool) response.data ["success"]) {
            string iapsJSON = response.data ["response"].ToString ();
            IAPsModel iapsModel = parseIAPs (iapsJSON);
            if (iapsModel != null) {
                mainModel.iapsModel = iapsModel;
                // The raw JSON is saved rather than the model, so the next Init parses it the same
                // way.
                PersistantPlayerPref.instance.SaveIAPData (iapsJSON);
            }
        }
    }

    private static IAPsModel parseIAPs (string iapsJSON) {
        try {
            // Null or empty input gives null without parsing, and any deserialization exception is
            // logged and also gives null; for example, a saved string cut off mid-object throws,
            // is logged, and Init leaves iapsModel null.
            return string.IsNullOrEmpty (iapsJSON) ? null : JsonConvert.DeserializeObject<IAPsModel> (iapsJSON);
        } catch (Exception) {
            Debug.LogError ("Invalid IAPs JSON: " + iapsJSON);
            return null;
        }
    }
}
