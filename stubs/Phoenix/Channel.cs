// Stands in for the Phoenix channels client's Channel and Push (join with ok/error/timeout replies, leave).
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Phoenix {

	public class Channel {
		readonly Socket socket;
		readonly JObject payload;

		public string Topic { get; private set; }

		internal Channel (string topic, JObject payload, Socket socket) {
			this.Topic = topic;
			this.payload = payload ?? new JObject ();
			this.socket = socket;
		}

		/// <summary>
		/// Sends phx_join; the returned Push gets the phx_reply's response, or "timeout" after 10 s.
		/// </summary>
		public Push Join () {
			Push push = new Push (socket, socket.MakeRef ());
			socket.Track (push);
			push.Start ();
			socket.Push (Frame ("phx_join", payload, push.Ref));
			return push;
		}

		/// <summary>
		/// Sends phx_leave and forgets the channel.
		/// </summary>
		public void Leave () {
			socket.Remove (this);
			socket.Push (Frame ("phx_leave", new JObject (), socket.MakeRef ()));
		}

		JObject Frame (string eventName, JObject body, string reference) {
			JObject frame = new JObject ();
			frame ["topic"] = Topic;
			frame ["event"] = eventName;
			frame ["payload"] = body;
			frame ["ref"] = reference;
			return frame;
		}
	}

	public class Push {
		const int TimeoutMs = 10000;

		readonly Socket socket;
		readonly Dictionary<string, List<Action<JObject>>> hooks = new Dictionary<string, List<Action<JObject>>> ();
		string receivedStatus;
		JObject receivedResponse;
		Timer timer;

		public string Ref { get; private set; }

		internal Push (Socket socket, string reference) {
			this.socket = socket;
			this.Ref = reference;
		}

		/// <summary>
		/// Registers a callback for a reply status ("ok", "error" or "timeout"); a reply that came
		/// already is passed on at once.
		/// </summary>
		public Push Receive (string status, Action<JObject> callback) {
			JObject response = null;
			lock (hooks) {
				if (receivedStatus == status) {
					response = receivedResponse;
				} else {
					if (!hooks.ContainsKey (status)) {
						hooks [status] = new List<Action<JObject>> ();
					}
					hooks [status].Add (callback);
				}
			}
			if (response != null) {
				socket.Dispatch (() => callback (response));
			}
			return this;
		}

		internal void Start () {
			timer = new Timer (_ => {
				if (socket.Untrack (Ref)) {
					Reply ("timeout", new JObject ());
				}
			}, null, TimeoutMs, Timeout.Infinite);
		}

		internal void Cancel () {
			if (timer != null) {
				timer.Dispose ();
			}
		}

		internal void Reply (string status, JObject response) {
			Cancel ();
			List<Action<JObject>> callbacks;
			lock (hooks) {
				receivedStatus = status;
				receivedResponse = response;
				callbacks = hooks.ContainsKey (status) ? new List<Action<JObject>> (hooks [status]) : new List<Action<JObject>> ();
			}
			foreach (Action<JObject> callback in callbacks) {
				socket.Dispatch (() => callback (response));
			}
		}
	}
}
