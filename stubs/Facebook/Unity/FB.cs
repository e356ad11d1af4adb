// Stand-in for the Facebook Unity SDK's FB class: no Facebook here, so sign-in, share and invite answer "cancelled" and Graph calls an error (a test may set a login token or a shared post's id).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        const string NoFacebook = "No Facebook here (stand-in)";

        /// <summary>Test hook: while set, a login succeeds with this token (user id "stand-in-user") instead of being cancelled.</summary>
        public static string loginTokenForTests;

        /// <summary>Test hook: while set, a feed share completes with this post id instead of being cancelled.</summary>
        public static string sharePostIdForTests;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        /// <summary>Initialises at once; the callback comes on the next frame, as the SDK's does.</summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            Debug.Log("[Facebook stand-in] Init");
            // onHideUnity is never called here, while the SDK calls it when its dialogs hide or
            // show the game.
            if (onInitComplete != null) EngineLoop.Post(() => onInitComplete());
        }

        /// <summary>
        /// This only logs, while the SDK's ActivateApp records an app activation with Facebook.
        /// </summary>
        public static void ActivateApp()
        {
            Debug.Log("[Facebook stand-in] ActivateApp");
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            StandInResult result;
            if (string.IsNullOrEmpty(loginTokenForTests))
            {
                result = StandInResult.MakeCancelled();
            }
            else
            {
                // Every asked permission is granted here, while on Facebook the user may decline
                // some.
                List<string> granted = permissions == null ? new List<string>() : new List<string>(permissions);
                AccessToken token = new AccessToken(loginTokenForTests, "stand-in-user", DateTime.UtcNow.AddDays(60), granted);
                AccessToken.CurrentAccessToken = token;
                Dictionary<string, object> d = new Dictionary<string, object>
                {
                    { "access_token", token.TokenString },
                    { "user_id", token.UserId },
                    { "granted_permissions", string.Join(",", granted) }
                };
                result = new StandInResult
                {
                    AccessToken = token,
                    ResultDictionary = d,
                    RawResult = Newtonsoft.Json.JsonConvert.SerializeObject(d)
                };
            }
            Debug.Log("[Facebook stand-in] LogInWithReadPermissions -> " + result.RawResult);
            Answer(callback, result);
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            Debug.Log("[Facebook stand-in] LogOut");
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture,
            string mediaSource, FacebookDelegate<IShareResult> callback = null)
        {
            if (string.IsNullOrEmpty(sharePostIdForTests))
            {
                Debug.Log("[Facebook stand-in] FeedShare " + link + " -> cancelled");
                Answer(callback, StandInResult.MakeCancelled());
                return;
            }
            Dictionary<string, object> d = new Dictionary<string, object> { { "postId", sharePostIdForTests } };
            Debug.Log("[Facebook stand-in] FeedShare " + link + " -> posted " + sharePostIdForTests);
            Answer(callback, new StandInResult { PostId = sharePostIdForTests, ResultDictionary = d, RawResult = Newtonsoft.Json.JsonConvert.SerializeObject(d) });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null,
            IDictionary<string, string> formData = null)
        {
            Debug.Log("[Facebook stand-in] API " + method + " " + query + " -> error");
            Answer(callback, StandInResult.MakeError(NoFacebook));
        }

        static void Answer<T>(FacebookDelegate<T> callback, StandInResult result) where T : class, IResult
        {
            if (callback == null) return;
            T typed = result as T;
            EngineLoop.Post(() => callback(typed));
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                Debug.Log("[Facebook stand-in] AppInvite " + appLinkUrl + " -> cancelled");
                Answer(callback, StandInResult.MakeCancelled());
            }
        }
    }
}
