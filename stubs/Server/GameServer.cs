// Stands in for the game's server: a Phoenix channels endpoint on loopback that pushes the frames replies.json names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace GameServerStandIn {

	/// <summary>
	/// replies.json maps a key to a list of frames {"event","payload"} pushed on the request's topic.
	/// The key is "phx_join:&lt;topic up to ':channel'&gt;" for a join, else the event name. In payloads
	/// the string values "$token" and "$uuid" become a new GUID, "$request.&lt;key&gt;" the value of
	/// that key in the incoming payload.request and "$http/&lt;path&gt;" a URL of this server (which
	/// serves a blank picture for any path ending in .png). Top-level "expired_tokens" lists tokens
	/// that are refused.
	/// </summary>
	public class GameServer {
		readonly int port;
		readonly string repliesPath;
		JObject replies;
		HttpServer http;

		public GameServer (int port, string repliesPath) {
			this.port = port;
			this.repliesPath = repliesPath;
		}

		public void Start () {
			replies = JObject.Parse (File.ReadAllText (repliesPath));
			http = new HttpServer (IPAddress.Loopback, port);
			http.OnGet += OnGet;
			http.AddWebSocketService<PhoenixSession> ("/socket/websocket", session => {
				session.Server = this;
				// Runs during the handshake: an expired token is refused before the socket opens.
				session.OriginValidator = origin => AcceptConnect (session.Context.QueryString);
			});
			http.Start ();
			Log ("listening on 127.0.0.1:" + port + " (ws path /socket/websocket, GET /user/auth), replies from " + repliesPath);
		}

		/// <summary>A push the server sends on its own, to every connected client.</summary>
		public void Push (string topic, string eventName, JObject payload) {
			JObject frame = new JObject { { "topic", topic }, { "event", eventName }, { "payload", payload }, { "ref", null } };
			string text = frame.ToString (Formatting.None);
			Log ("-> " + text);
			http.WebSocketServices ["/socket/websocket"].Sessions.Broadcast (text);
		}

		public void Stop () {
			if (http != null) {
				http.Stop ();
				http = null;
			}
		}

		/// <summary>Every line logged, so that a test can see what the server was sent.</summary>
		public static readonly List<string> lines = new List<string> ();

		internal static void Log (string line) {
			lock (lines) {
				lines.Add (line);
			}
			Console.WriteLine ("[server] " + line);
		}

		internal bool IsExpired (string token) {
			JArray expired = replies ["expired_tokens"] as JArray;
			if (token == null || expired == null) {
				return false;
			}
			foreach (JToken item in expired) {
				if ((string)item == token) {
					return true;
				}
			}
			return false;
		}

		bool AcceptConnect (System.Collections.Specialized.NameValueCollection query) {
			string token = query ["request[token]"];
			string request = query ["request"];
			if (request != null) {
				try {
					token = (string)JObject.Parse (request) ["token"];
				} catch (Exception) {
				}
			}
			if (IsExpired (token)) {
				Log ("refused connect with expired token " + token);
				return false;
			}
			Log ("connect, token " + (token ?? "(none)"));
			return true;
		}

		/// <summary>
		/// The frames to push for a key, with the placeholders filled in.
		/// </summary>
		internal List<JObject> Replies (string key, JObject request) {
			List<JObject> frames = new List<JObject> ();
			JArray list = replies [key] as JArray;
			if (list != null) {
				foreach (JToken item in list) {
					frames.Add ((JObject)Fill (item, request, "http://127.0.0.1:" + port + "/"));
				}
			}
			return frames;
		}

		static JToken Fill (JToken template, JObject request, string http) {
			if (template is JObject) {
				JObject result = new JObject ();
				foreach (JProperty p in ((JObject)template).Properties ()) {
					result [p.Name] = Fill (p.Value, request, http);
				}
				return result;
			}
			if (template is JArray) {
				JArray result = new JArray ();
				foreach (JToken item in (JArray)template) {
					result.Add (Fill (item, request, http));
				}
				return result;
			}
			if (template.Type == JTokenType.String) {
				string s = (string)template;
				if (s == "$token" || s == "$uuid") {
					return new JValue (Guid.NewGuid ().ToString ());
				}
				if (s.StartsWith ("$http/")) {
					return new JValue (http + s.Substring ("$http/".Length));
				}
				if (s.StartsWith ("$request.")) {
					JToken value = request == null ? null : request [s.Substring ("$request.".Length)];
					return value == null ? JValue.CreateNull () : value.DeepClone ();
				}
			}
			return template.DeepClone ();
		}

		/// <summary>A 1x1 transparent PNG.</summary>
		static readonly byte[] BlankPng = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		void OnGet (object sender, HttpRequestEventArgs e) {
			string path = e.Request.Url.AbsolutePath;
			Log ("HTTP GET " + path);
			byte[] body;
			if (path == "/user/auth") {
				e.Response.StatusCode = 200;
				body = Encoding.UTF8.GetBytes ("{\"success\":true,\"response\":{}}");
			} else if (path.EndsWith (".png")) {
				e.Response.StatusCode = 200;
				e.Response.ContentType = "image/png";
				e.Response.WriteContent (BlankPng);
				return;
			} else {
				e.Response.StatusCode = 404;
				body = Encoding.UTF8.GetBytes ("{\"success\":false,\"response\":{}}");
			}
			e.Response.ContentType = "application/json";
			e.Response.ContentEncoding = Encoding.UTF8;
			e.Response.WriteContent (body);
		}
	}

	/// <summary>
	/// One client connection: answers joins, leaves and heartbeats with phx_reply, then pushes the
	/// replies.json frames for the join or event.
	/// </summary>
	public class PhoenixSession : WebSocketBehavior {
		internal GameServer Server;

		protected override void OnMessage (MessageEventArgs e) {
			GameServer.Log ("<- " + e.Data);
			JObject frame;
			try {
				frame = JObject.Parse (e.Data);
			} catch (JsonException) {
				return;
			}
			string topic = (string)frame ["topic"] ?? "";
			string eventName = (string)frame ["event"];
			JToken reference = frame ["ref"];
			JObject payload = frame ["payload"] as JObject ?? new JObject ();
			JObject request = payload ["request"] as JObject;

			string key;
			if (topic == "phoenix" || eventName == "phx_leave") {
				Reply (topic, reference, "ok", new JObject ());
				return;
			} else if (eventName == "phx_join") {
				if (topic == "v2_0:auth:channel" && request != null && request ["token"] is JValue && Server.IsExpired ((string)request ["token"])) {
					// The client reads an expired token from the join's error reply (ChannelOpenError).
					JObject error = new JObject ();
					error ["error_type"] = "EXPIRED_TOKEN";
					error ["message"] = "token expired";
					JObject response = new JObject ();
					response ["errors"] = new JArray (error);
					response ["token"] = Guid.NewGuid ().ToString ();
					JObject body = new JObject ();
					body ["success"] = false;
					body ["response"] = response;
					Reply (topic, reference, "error", body);
					return;
				}
				Reply (topic, reference, "ok", new JObject ());
				key = "phx_join:" + TopicPrefix (topic);
			} else {
				key = eventName;
			}
			foreach (JObject reply in Server.Replies (key, request)) {
				PushFrame (topic, (string)reply ["event"], reply ["payload"], null);
			}
		}

		/// <summary>
		/// The topic without the id after ":channel", e.g. "v1_3_11:sub_room:channel:42" -> "v1_3_11:sub_room:channel".
		/// </summary>
		static string TopicPrefix (string topic) {
			int at = topic.IndexOf (":channel");
			return at < 0 ? topic : topic.Substring (0, at + ":channel".Length);
		}

		void Reply (string topic, JToken reference, string status, JObject response) {
			JObject payload = new JObject ();
			payload ["status"] = status;
			payload ["response"] = response;
			PushFrame (topic, "phx_reply", payload, reference);
		}

		void PushFrame (string topic, string eventName, JToken payload, JToken reference) {
			JObject frame = new JObject ();
			frame ["topic"] = topic;
			frame ["event"] = eventName;
			frame ["payload"] = payload ?? new JObject ();
			frame ["ref"] = reference ?? JValue.CreateNull ();
			string text = frame.ToString (Formatting.None);
			GameServer.Log ("-> " + text);
			Send (text);
		}
	}
}
