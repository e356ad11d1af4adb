// Stand-in for the Branch deep-link SDK (Branch, BranchUniversalObject, BranchLinkProperties): it reports no deep link (unless a test sets one), makes plain share links carrying their metadata and has no referral credits (unless a test gives some).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BranchSDK
{
    // Imported by the scripts; nothing from it is used. A namespace is only seen through a type in it.
    internal static class BranchSDKNamespace { }
}

public delegate void BranchCallbackWithParams(Dictionary<string, object> parameters, string error);

public delegate void BranchCallbackWithUrl(string url, string error);

public delegate void BranchCallbackWithStatus(bool changed, string error);

public delegate void BranchCallbackWithBranchUniversalObject(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error);

public class BranchUniversalObject
{
    public string canonicalIdentifier = "";
    public string title = "";
    public string contentDescription = "";
    public string imageUrl = "";
    public Dictionary<string, string> metadata = new Dictionary<string, string>();
}

public class BranchLinkProperties
{
    public List<string> tags = new List<string>();
    public string feature = "";
    public string channel = "";
}

public class Branch
{
    const string LinkBase = "https://link.invalid/";

    /// <summary>Test hook: while set, the app counts as opened from a link made of this object.</summary>
    public static BranchUniversalObject referringObjectForTests;

    /// <summary>Opens no share sheet: the callback gets, on the next frame, the link that would have been shared.</summary>
    public static void shareLink(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string message,
        BranchCallbackWithParams callback)
    {
        string url = MakeUrl(universalObject);
        Debug.Log("[Branch stand-in] shareLink \"" + message + "\" -> " + url);
        if (callback == null) return;
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "sharedLink", url },
            { "sharedChannel", linkProperties == null ? "" : linkProperties.channel }
        };
        EngineLoop.Post(() => callback(parameters, null));
    }

    public static void getShortURL(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, BranchCallbackWithUrl callback)
    {
        string url = MakeUrl(universalObject);
        Debug.Log("[Branch stand-in] getShortURL -> " + url);
        if (callback != null) EngineLoop.Post(() => callback(url, null));
    }

    /// <summary>The object of the link that opened the app: an empty one when none did.</summary>
    public static BranchUniversalObject getLatestReferringBranchUniversalObject()
    {
        return referringObjectForTests ?? new BranchUniversalObject();
    }

    public static BranchLinkProperties getLatestReferringBranchLinkProperties()
    {
        return new BranchLinkProperties();
    }

    /// <summary>The session starts with the link that opened the app, if any; the callback comes on the next frame.</summary>
    public static void initSession(BranchCallbackWithBranchUniversalObject callback)
    {
        BranchUniversalObject opened = getLatestReferringBranchUniversalObject();
        Debug.Log("[Branch stand-in] initSession " + (referringObjectForTests == null ? "(no deep link)" : MakeUrl(opened)));
        if (callback != null) EngineLoop.Post(() => callback(opened, new BranchLinkProperties(), null));
    }

    /// <summary>Test hook: bucket -> the referral credits the player holds there; empty: no credits.</summary>
    public static readonly Dictionary<string, int> creditsForTests = new Dictionary<string, int>();

    /// <summary>No referral rewards here (unless a test gives credits): they load on the next frame.</summary>
    public static void loadRewards(BranchCallbackWithStatus callback)
    {
        Debug.Log("[Branch stand-in] loadRewards (" + (creditsForTests.Count == 0 ? "no credits" : creditsForTests.Count + " bucket(s) with credits") + ")");
        if (callback != null) EngineLoop.Post(() => callback(creditsForTests.Count > 0, null));
    }

    /// <summary>The credits in a bucket: none, unless a test gives some.</summary>
    public static int getCredits(string bucket)
    {
        int credits;
        return creditsForTests.TryGetValue(bucket, out credits) ? credits : 0;
    }

    /// <summary>A custom event: recorded and logged.</summary>
    public static readonly List<string> completedActions = new List<string>();

    public static void userCompletedAction(string action)
    {
        completedActions.Add(action);
        Debug.Log("[Branch stand-in] event " + action);
    }

    public static void logout()
    {
        Debug.Log("[Branch stand-in] logout");
    }

    static string MakeUrl(BranchUniversalObject universalObject)
    {
        string id = universalObject == null ? "" : universalObject.canonicalIdentifier ?? "";
        string url = LinkBase + Uri.EscapeDataString(id);
        if (universalObject == null) return url;
        List<string> query = new List<string>();
        foreach (KeyValuePair<string, string> meta in universalObject.metadata)
        {
            query.Add(Uri.EscapeDataString(meta.Key) + "=" + Uri.EscapeDataString(meta.Value ?? ""));
        }
        return query.Count == 0 ? url : url + "?" + string.Join("&", query);
    }
}
