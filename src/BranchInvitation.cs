/*
 * Builds Branch share links for a cash-game invite, app invites and leaderboard rank sharing, and
 * reports each link the user shares to the server. Each method fills a BranchLinkProperties and a
 * BranchUniversalObject, using one BranchLinkIndentifiers value as both the canonical identifier
 * and the channel. The sharing methods then call Branch.shareLink. When the share succeeds with a
 * non-empty link, the callback wraps it in a SocialChannel.sharedLink event for sendLinkToServer,
 * and errors are only logged. inviteFriendThroughFacebook shares nothing and returns the prepared
 * link data instead.
 */
using UnityEngine;
using BranchSDK;

public class BranchInvitation 
{
    /// <summary>
    /// The link stores room, sub-room, minimum buy-in and player cap as string metadata. It uses
    /// the same key strings that BranchLinkMetaKeys defines, so a receiving client can read them
    /// back with BranchUpdates.getLatestMetaValue.
    /// </summary>
    public static void inviteToCashGame(string roomId, string subRoomId, long minBuyIn, int maxPlayersCount)
    {

        BranchLinkProperties lp = new BranchLinkProperties();
        lp.tags.Add(subRoomId);
        lp.tags.Add(BranchLinkIndentifiers.inviteToCashGame);
        lp.feature = BranchLinkIndentifiers.inviteToCashGame;
        lp.channel = BranchLinkIndentifiers.inviteToCashGame;
        BranchUniversalObject buo = new BranchUniversalObject();
        buo.canonicalIdentifier = BranchLinkIndentifiers.inviteToCashGame;
        buo.title = "Invite to Cash game";
        buo.contentDescription = "Inviting Friend to Cash Game!";
        buo.metadata.Add("subRoomID", subRoomId);
        buo.metadata.Add("roomID", roomId);
        // Numeric values are stored as text, so a minBuyIn of 500 becomes "500" and a reader must
        // parse it back.
        buo.metadata.Add("minBuyIn",minBuyIn.ToString());
        buo.metadata.Add("maxPlayersCount", maxPlayersCount.ToString());
        // An error skips the server report, and a null dictionary or an empty link also sends
        // nothing.
        Branch.shareLink(buo, lp, "Hey. Lets have some fun playing poker together", (paramsDict, error) =>
        {
            if (error != null)
            {
                Debug.LogError("Invite from cash game Branch.shareLink failed: " + error);
            }else if (paramsDict != null)
            {
                var sharedLink = BranchHelpers.getSharedLinkFromParams(paramsDict);
                if(!string.IsNullOrEmpty(sharedLink))
                {
                    Debug.Log("Cash Game Shared Link is " + sharedLink);
                    // Only this path sends the sub-room id with the link; the app-wide invites
                    // pass null.
                    sendLinkToServer(SocialChannel.sharedLink(sharedLink,subRoomId));
                }
            }
        });
    }

    /// <summary>
    /// Prepares link data only: nothing is shared or reported to the server here, so creating and
    /// sending the link is left to the caller of the returned object.
    /// </summary>
    public static BranchLinkCreatorObject inviteFriendThroughFacebook(string title, string description, string imageURL)
    {
        BranchLinkProperties lp = new BranchLinkProperties();
        lp.tags.Add("invite_to_app");
        lp.feature = "invite_to_app";
        lp.channel = BranchLinkIndentifiers.facebookAppInvite;
        BranchLinkCreatorObject blco = new BranchLinkCreatorObject(new BranchUniversalObject()
        {
            canonicalIdentifier = BranchLinkIndentifiers.facebookAppInvite,
            imageUrl = imageURL,
            title = title,
            contentDescription = description,
        }, lp);
        return blco;
    }

    /// <summary>
    /// Uses a fixed title, description and share text, with no image or metadata, unlike the
    /// variants below that take these as parameters.
    /// </summary>
    public static void inviteFriendThroughLobby()
    {
        BranchLinkProperties lp = new BranchLinkProperties();
        lp.tags.Add("invite_to_app");
        lp.feature = "invite_to_app";
        lp.channel = BranchLinkIndentifiers.lobbyAppInvite;
        BranchUniversalObject buo = new BranchUniversalObject()
        {
            canonicalIdentifier = BranchLinkIndentifiers.lobbyAppInvite,
            title = "Invite to App",
            contentDescription = "Inviting Friend to App through lobby!",
        };
        Branch.shareLink(buo, lp, "Hey. Lets have some fun playing poker together", (paramsDict, error) =>
        {
            if (error != null)
            {
                Debug.LogError("Invite from lobby Branch.shareLink failed: " + error);
            }
            else if (paramsDict != null)
            {
                var sharedLink = BranchHelpers.getSharedLinkFromParams(paramsDict);
                if (!string.IsNullOrEmpty(sharedLink))
                {
                    Debug.Log("Lobby Shared Link is " + sharedLink);
                    sendLinkToServer(SocialChannel.sharedLink(sharedLink,null));
                }
            }
        });
    }

    public static void inviteFriendAfterGameWon(string title, string description, string imageURL)
    {
        BranchLinkProperties lp = new BranchLinkProperties();
        lp.tags.Add("invite_to_app");
        lp.feature = "invite_to_app";
        lp.channel = BranchLinkIndentifiers.appInviteAfterGameWon;
        BranchUniversalObject buo = new BranchUniversalObject();
        buo.canonicalIdentifier = BranchLinkIndentifiers.appInviteAfterGameWon;
        buo.imageUrl = imageURL;
        buo.title = title;
        // The Open Graph image size keys get the current screen size in pixels, so a 1080x1920
        // portrait screen yields "1080" and "1920".
        buo.metadata.Add("$og_image_width", Screen.width.ToString());
        buo.metadata.Add("$og_image_height", Screen.height.ToString());
        buo.contentDescription = description;
        // The description doubles as the share message text.
        Branch.shareLink(buo, lp, description, (paramsDict, error) =>
        {
            if (error != null)
            {
                Debug.LogError("Invite after game won Branch.shareLink failed: " + error);
            }
            else if (paramsDict != null)
            {
                var sharedLink = BranchHelpers.getSharedLinkFromParams(paramsDict);
                if (!string.IsNullOrEmpty(sharedLink))
                {
                    Debug.Log("Game won Shared Link is " + sharedLink);
                    sendLinkToServer(SocialChannel.sharedLink(sharedLink,null));
                }
            }
        });
    }

    /// <summary>
    /// Matches inviteFriendAfterGameWon except for channel, canonical identifier and log text.
    /// </summary>
    public static void shareLeaderboardRank(string title, string description, string imageURL)
    {
        BranchLinkProperties lp = new BranchLinkProperties();
        lp.tags.Add("invite_to_app");
        lp.feature = "invite_to_app";
        lp.channel = BranchLinkIndentifiers.shareLeaderboardRank;
        BranchUniversalObject buo = new BranchUniversalObject();
        buo.canonicalIdentifier = BranchLinkIndentifiers.shareLeaderboardRank;
        buo.imageUrl = imageURL;
        buo.title = title;
        buo.metadata.Add("$og_image_width", Screen.width.ToString());
        buo.metadata.Add("$og_image_height", Screen.height.ToString());
        buo.contentDescription = description;
        Branch.shareLink(buo, lp, description, (paramsDict, error) =>
        {
            if (error != null)
            {
                Debug.LogError("Invite by sharing rank Branch.shareLink failed: " + error);
            }
            else if (paramsDict != null)
            {
                var sharedLink = BranchHelpers.getSharedLinkFromParams(paramsDict);
                if (!string.IsNullOrEmpty(sharedLink))
                {
                    Debug.Log("Rank Shared Link is " + sharedLink);
                    sendLinkToServer(SocialChannel.sharedLink(sharedLink,null));
                }
            }
        });
    }

    /// <summary>
    /// Each send uses a new ShareLinkAPI, so its stored callback belongs to that one request and
    /// concurrent shares don't overwrite each other's callback.
    /// </summary>
    private static void sendLinkToServer(ClientChannelEvent clientChannelEvent)
    {
        new ShareLinkAPI().sendSharedLinkEvent(clientChannelEvent, onSharedLinkSuccess);
    }

    /// <summary>
    /// Only logs the reply data; ShareLinkAPI logs errors and timeouts itself.
    /// </summary>
    public static void onSharedLinkSuccess(ChannelResponse channelResponse)
    {
        Debug.Log("Shared Link success:" + channelResponse.data.ToString());
    }
}
