// Stand-in for the DeltaDNA analytics SDK's DDNA singleton: records and logs the events it is sent; engagements answer empty parameters (no server) unless a test gives the answer for the decision point; a push registration fails (no push service) unless a test gives the token.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace DeltaDNA
{
    public class DDNA
    {
        static readonly DDNA instance = new DDNA();

        public static DDNA Instance { get { return instance; } }

        /// <summary>Every event recorded, as its AsDictionary() at the time (eventName, eventParams).</summary>
        public readonly List<Dictionary<string, object>> recordedEvents = new List<Dictionary<string, object>>();

        /// <summary>How many of recordedEvents an Upload has sent.</summary>
        public int uploadedCount;

        public bool HasStarted { get; private set; }

        public string UserID { get; private set; }

        public bool IsUploading { get { return false; } }

        readonly AndroidNotifications androidNotifications = new AndroidNotifications();

        public AndroidNotifications AndroidNotifications { get { return androidNotifications; } }

        public void StartSDK(string envKey, string collectURL, string engageURL, string userID)
        {
            HasStarted = true;
            UserID = string.IsNullOrEmpty(userID) ? (UserID ?? Guid.NewGuid().ToString()) : userID;
            Debug.Log("[DeltaDNA stand-in] StartSDK user " + UserID);
        }

        public void StopSDK()
        {
            HasStarted = false;
            Debug.Log("[DeltaDNA stand-in] StopSDK");
        }

        public void RecordEvent<T>(T gameEvent) where T : GameEvent<T>
        {
            if (gameEvent == null) return;
            Dictionary<string, object> d = gameEvent.AsDictionary();
            recordedEvents.Add(d);
            Debug.Log("[DeltaDNA stand-in] RecordEvent " + JsonConvert.SerializeObject(d));
        }

        public void Upload()
        {
            Debug.Log("[DeltaDNA stand-in] Upload " + (recordedEvents.Count - uploadedCount) + " event(s)");
            uploadedCount = recordedEvents.Count;
        }

        /// <summary>Test hook: decision point -> the Engage answer its engagements get ({"parameters":{...}}, with an "image"
        /// for an image message).</summary>
        public readonly Dictionary<string, Dictionary<string, object>> engagementAnswersForTests = new Dictionary<string, Dictionary<string, object>>();

        /// <summary>No Engage server: the engagement is answered on the next frame with the test's answer for its
        /// decision point, else with empty parameters.</summary>
        public void RequestEngagement(Engagement engagement, Action<Engagement> onCompleted, Action<Exception> onError)
        {
            if (engagement == null)
            {
                if (onError != null) EngineLoop.Post(() => onError(new ArgumentNullException("engagement")));
                return;
            }
            Debug.Log("[DeltaDNA stand-in] RequestEngagement " + engagement.DecisionPoint);
            Dictionary<string, object> answer;
            if (!engagementAnswersForTests.TryGetValue(engagement.DecisionPoint, out answer))
            {
                answer = new Dictionary<string, object> { { "parameters", new Dictionary<string, object>() } };
            }
            EngineLoop.Post(() =>
            {
                engagement.StatusCode = 200;
                engagement.Raw = JsonConvert.SerializeObject(answer);
                engagement.JSON = answer;
                if (onCompleted != null) onCompleted(engagement);
            });
        }
    }

    /// <summary>Push registration. No push service here: a registration fails on the next frame, unless a test has
    /// given the token to answer with (AnswerNextRegistration).</summary>
    public class AndroidNotifications
    {
        string nextToken;

        public event Action<string> OnDidRegisterForPushNotifications;
        public event Action<string> OnDidFailToRegisterForPushNotifications;

        /// <summary>Test hook: the next registration (that one only) succeeds with this token.</summary>
        public void AnswerNextRegistration(string token)
        {
            nextToken = token;
        }

        public void RegisterForPushNotifications()
        {
            string token = nextToken;
            nextToken = null;
            Debug.Log("[DeltaDNA stand-in] RegisterForPushNotifications -> " + (token == null ? "failed (no push service)" : token));
            EngineLoop.Post(() =>
            {
                if (token != null)
                {
                    if (OnDidRegisterForPushNotifications != null) OnDidRegisterForPushNotifications(token);
                }
                else if (OnDidFailToRegisterForPushNotifications != null)
                {
                    OnDidFailToRegisterForPushNotifications("no push service");
                }
            });
        }
    }
}
