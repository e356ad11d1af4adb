// Stand-in for the DeltaDNA analytics SDK's engagements (Engagement, ImageMessage) and its MiniJSON helper; no Engage server or image is here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DeltaDNA
{
    public class Engagement<T> where T : Engagement<T>
    {
        public Engagement(string decisionPoint)
        {
            DecisionPoint = decisionPoint;
            Flavour = "engagement";
        }

        public string DecisionPoint { get; private set; }

        public string Flavour { get; private set; }

        /// <summary>The answer, once RequestEngagement has completed; null before.</summary>
        public Dictionary<string, object> JSON { get; internal set; }

        public string Raw { get; internal set; }

        public int StatusCode { get; internal set; }

        public string Error { get; internal set; }
    }

    public class Engagement : Engagement<Engagement>
    {
        public Engagement(string decisionPoint) : base(decisionPoint) { }
    }

    /// <summary>An Engage image message. Only an engagement whose answer holds an "image" makes one.</summary>
    public class ImageMessage
    {
        public class EventArgs : System.EventArgs
        {
            public EventArgs(string id, string type, string value)
            {
                ID = id;
                ActionType = type;
                ActionValue = value;
            }

            public string ID { get; private set; }
            public string ActionType { get; private set; }
            public string ActionValue { get; private set; }
        }

        public delegate void OnDidReceiveResourcesHandler();
        public delegate void OnDismissHandler(EventArgs obj);
        public delegate void OnActionHandler(EventArgs obj);

        public event OnDidReceiveResourcesHandler OnDidReceiveResources;
        public event OnDismissHandler OnDismiss;
        public event OnActionHandler OnAction;

        readonly Engagement engagement;
        bool resourcesLoaded;

        ImageMessage(Engagement engagement)
        {
            this.engagement = engagement;
        }

        public static ImageMessage Create(Engagement engagement)
        {
            if (engagement == null || engagement.JSON == null || !engagement.JSON.ContainsKey("image")) return null;
            return new ImageMessage(engagement);
        }

        public bool IsShowing { get; private set; }

        /// <summary>Test hook: the image message on screen, which a test taps through Act or Dismiss; null when none is.</summary>
        public static ImageMessage Showing { get; private set; }

        /// <summary>Nothing to download here: the resources are reported loaded on the next frame.</summary>
        public void FetchResources()
        {
            EngineLoop.Post(() =>
            {
                resourcesLoaded = true;
                if (OnDidReceiveResources != null) OnDidReceiveResources();
            });
        }

        /// <summary>Nothing is drawn; the message counts as showing until Dismiss or Act.</summary>
        public void Show()
        {
            if (!resourcesLoaded) return;
            IsShowing = true;
            Showing = this;
            Debug.Log("[DeltaDNA stand-in] image message shown for " + engagement.DecisionPoint);
        }

        /// <summary>What the player's tap outside the message's buttons does.</summary>
        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Showing = null;
            if (OnDismiss != null) OnDismiss(new EventArgs("background", "dismiss", null));
        }

        /// <summary>What the player's tap on a button with an action does.</summary>
        public void Act(string id, string actionValue)
        {
            if (!IsShowing) return;
            IsShowing = false;
            Showing = null;
            if (OnAction != null) OnAction(new EventArgs(id, "action", actionValue));
        }
    }
}

namespace DeltaDNA.MiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }
    }
}
