// Stands in for the Phoenix channels client's Socket (V1 JSON frames over WebSocketSharp).
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;

namespace Phoenix {

	public class SocketOptions {
		public Action<string, string, JObject> LogCallback;
		// Each top-level key goes into the URL's query string; object and array values as compact JSON.
		public JObject Params;
	}

	public class Socket {
		const int HeartbeatMs = 30000;

		readonly string url;
		readonly int id;
		readonly bool isAsync;
		readonly SocketOptions options;
		readonly SynchronizationContext context;
		readonly object gate = new object ();

		WebSocket ws;
		bool opened;
		Timer heartbeat;
		int lastRef;
		readonly List<Channel> channels = new List<Channel> ();
		readonly List<string> sendBuffer = new List<string> ();
		readonly Dictionary<string, Push> pending = new Dictionary<string, Push> ();

		readonly List<Action> openCallbacks = new List<Action> ();
		readonly List<Action<string>> errorCallbacks = new List<Action<string>> ();
		readonly List<Action<bool, string, ushort, int>> closeCallbacks = new List<Action<bool, string, ushort, int>> ();
		readonly List<Action<JObject>> messageCallbacks = new List<Action<JObject>> ();

		public Socket (string url, int id, bool isAsync, SocketOptions opts) {
			this.url = url;
			this.id = id;
			this.isAsync = isAsync;
			this.options = opts ?? new SocketOptions ();
			this.context = SynchronizationContext.Current;
		}

		public void OnOpen (Action callback) { lock (gate) openCallbacks.Add (callback); }
		public void OnError (Action<string> callback) { lock (gate) errorCallbacks.Add (callback); }
		public void OnClose (Action<bool, string, ushort, int> callback) { lock (gate) closeCallbacks.Add (callback); }
		public void OnMessage (Action<JObject> callback) { lock (gate) messageCallbacks.Add (callback); }

		public string EndPointURL () {
			StringBuilder sb = new StringBuilder (url + "/websocket?vsn=1.0.0");
			if (options.Params != null) {
				foreach (JProperty p in options.Params.Properties ()) {
					string value = p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString (Formatting.None);
					sb.Append ('&').Append (Uri.EscapeDataString (p.Name)).Append ('=').Append (Uri.EscapeDataString (value));
				}
			}
			return sb.ToString ();
		}

		public void Connect () {
			WebSocket conn;
			lock (gate) {
				if (ws != null && (ws.ReadyState == WebSocketState.Open || ws.ReadyState == WebSocketState.Connecting)) {
					return;
				}
				conn = new WebSocket (EndPointURL ());
				ws = conn;
				opened = false;
			}
			conn.Log.Output = (data, file) => Log ("transport", data.Message, null);
			// A message that arrives while WebSocketSharp runs OnOpen goes to delegate BeginInvoke, which .NET 10
			// lacks: the open is handled on a pool thread, and frames wait in the buffer until it is.
			conn.OnOpen += (s, e) => ThreadPool.QueueUserWorkItem (_ => HandleOpen (conn));
			conn.OnError += (s, e) => HandleError (conn, e.Message);
			conn.OnClose += (s, e) => HandleClose (conn, e.WasClean, e.Reason, e.Code);
			conn.OnMessage += (s, e) => HandleMessage (conn, e.Data);
			Log ("transport", "connecting to " + conn.Url, null);
			// WebSocketSharp's *Async methods use delegate BeginInvoke, which .NET 10 lacks: a pool thread instead.
			if (isAsync) {
				ThreadPool.QueueUserWorkItem (_ => conn.Connect ());
			} else {
				conn.Connect ();
			}
		}

		/// <summary>
		/// Closes the connection without calling the OnClose callbacks, drops pending join replies,
		/// then calls the callback.
		/// </summary>
		public void Disconnect (Action callback) {
			WebSocket conn;
			lock (gate) {
				conn = ws;
				ws = null;
				StopHeartbeat ();
				foreach (Push push in pending.Values) {
					push.Cancel ();
				}
				pending.Clear ();
				sendBuffer.Clear ();
			}
			if (conn != null) {
				ThreadPool.QueueUserWorkItem (_ => conn.Close ());
			}
			if (callback != null) {
				Dispatch (callback);
			}
		}

		public WebSocketState connState () {
			WebSocket conn = ws;
			return conn == null ? WebSocketState.Closed : conn.ReadyState;
		}

		public bool isAlive () {
			return connState () == WebSocketState.Open;
		}

		/// <summary>
		/// A new Channel object for the topic; Join() sends the join.
		/// </summary>
		public Channel Channel (string topic, JObject payload) {
			Channel channel = new Channel (topic, payload, this);
			lock (gate) channels.Add (channel);
			return channel;
		}

		public Channel getChannel (string topic) {
			lock (gate) return channels.Find (c => c.Topic == topic);
		}

		public List<Channel> getAllChannels () {
			lock (gate) return new List<Channel> (channels);
		}

		public string MakeRef () {
			return Interlocked.Increment (ref lastRef).ToString ();
		}

		/// <summary>
		/// Sends the frame as it is; frames pushed before the socket opens are sent on open.
		/// </summary>
		public void Push (JObject frame) {
			string text = frame.ToString (Formatting.None);
			WebSocket conn;
			lock (gate) {
				conn = ws;
				if (conn == null || !opened || conn.ReadyState != WebSocketState.Open) {
					sendBuffer.Add (text);
					return;
				}
			}
			Log ("push", text, frame);
			conn.Send (text);
		}

		internal void Track (Push push) {
			lock (gate) pending [push.Ref] = push;
		}

		internal bool Untrack (string reference) {
			lock (gate) return pending.Remove (reference);
		}

		internal void Remove (Channel channel) {
			lock (gate) channels.Remove (channel);
		}

		internal void Dispatch (Action action) {
			if (context != null) {
				context.Post (_ => action (), null);
			} else {
				action ();
			}
		}

		void Log (string kind, string msg, JObject data) {
			if (options.LogCallback != null) {
				options.LogCallback (kind, msg, data);
			}
		}

		void HandleOpen (WebSocket conn) {
			List<Action> callbacks;
			Log ("transport", "connected to " + conn.Url, null);
			lock (gate) {
				if (conn != ws) return;
				foreach (string text in sendBuffer) {
					conn.Send (text);
				}
				sendBuffer.Clear ();
				opened = true;
				StopHeartbeat ();
				heartbeat = new Timer (_ => SendHeartbeat (), null, HeartbeatMs, HeartbeatMs);
				callbacks = new List<Action> (openCallbacks);
			}
			foreach (Action callback in callbacks) {
				Dispatch (callback);
			}
		}

		void HandleError (WebSocket conn, string message) {
			List<Action<string>> callbacks;
			lock (gate) {
				if (conn != ws) return;
				callbacks = new List<Action<string>> (errorCallbacks);
			}
			Log ("transport", "error: " + message, null);
			foreach (Action<string> callback in callbacks) {
				Dispatch (() => callback (message));
			}
		}

		void HandleClose (WebSocket conn, bool wasClean, string reason, ushort code) {
			List<Action<bool, string, ushort, int>> callbacks;
			lock (gate) {
				if (conn != ws) return;
				StopHeartbeat ();
				callbacks = new List<Action<bool, string, ushort, int>> (closeCallbacks);
			}
			Log ("transport", "close " + code + " " + reason, null);
			foreach (Action<bool, string, ushort, int> callback in callbacks) {
				Dispatch (() => callback (wasClean, reason, code, id));
			}
		}

		void HandleMessage (WebSocket conn, string text) {
			JObject frame;
			List<Action<JObject>> callbacks;
			lock (gate) {
				if (conn != ws) return;
				callbacks = new List<Action<JObject>> (messageCallbacks);
			}
			try {
				frame = JObject.Parse (text);
			} catch (JsonException e) {
				Log ("receive", "bad frame: " + e.Message, null);
				return;
			}
			Log ("receive", text, frame);

			if ((string)frame ["event"] == "phx_reply" && frame ["ref"] != null) {
				string reference = (string)frame ["ref"];
				Push push;
				lock (gate) pending.TryGetValue (reference, out push);
				if (push != null && Untrack (reference)) {
					JObject payload = frame ["payload"] as JObject ?? new JObject ();
					push.Reply ((string)payload ["status"], payload ["response"] as JObject ?? new JObject ());
				}
			}
			foreach (Action<JObject> callback in callbacks) {
				Dispatch (() => callback (frame));
			}
		}

		void SendHeartbeat () {
			JObject frame = new JObject ();
			frame ["topic"] = "phoenix";
			frame ["event"] = "heartbeat";
			frame ["payload"] = new JObject ();
			frame ["ref"] = MakeRef ();
			if (isAlive ()) {
				Push (frame);
			}
		}

		void StopHeartbeat () {
			if (heartbeat != null) {
				heartbeat.Dispose ();
				heartbeat = null;
			}
		}
	}
}
