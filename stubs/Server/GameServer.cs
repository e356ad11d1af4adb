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
	/// The key is "phx_join:&lt;topic up to ':channel'&gt;" for a join, else the event name; a key
	/// "&lt;event&gt;?&lt;field&gt;=&lt;value&gt;" answers, before the plain one, a request whose field has that value
	/// ("null" for a null or missing field).
	/// "$sum:&lt;terms&gt;" becomes the whole number that terms such as "50000-$request.a+$request.b*$request.c"
	/// make. In payloads
	/// the string values "$token" and "$uuid" become a new GUID, "$request.&lt;key&gt;" the value of
	/// that key in the incoming payload.request, "$topic_id" the id after ":channel:" in the request's topic
	/// (the joined sub-room) and a leading "$http" this server's HTTP address. A frame with
	/// "each_seated_chair": true is pushed once for each chair seated in the topic's table (the chairs of
	/// its join's update:state), with "$chair" the chair's index.
	/// Top-level "expired_tokens" lists tokens that are refused. On the HTTP side it stands in for the
	/// image host too: POST /upload keeps the posted file and answers its url and secure_url, GET
	/// serves the kept files and a blank PNG for any other .png path.
	/// </summary>
	public class GameServer {
		readonly int port;
		readonly string repliesPath;
		JObject replies;
		HttpServer http;
		readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]> ();

		/// <summary>A 1x1 PNG: the stand-in's picture for every avatar.</summary>
		static readonly byte[] blankPNG = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		string HttpAddress { get { return "http://127.0.0.1:" + port; } }

		public GameServer (int port, string repliesPath) {
			this.port = port;
			this.repliesPath = repliesPath;
		}

		public void Start () {
			replies = JObject.Parse (File.ReadAllText (repliesPath));
			http = new HttpServer (IPAddress.Loopback, port);
			http.OnGet += OnGet;
			http.OnPost += OnPost;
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
		internal List<JObject> Replies (string key, JObject request, string topic) {
			List<JObject> frames = new List<JObject> ();
			JArray list = replies [key] as JArray;
			foreach (JProperty p in replies.Properties ()) {
				string[] condition = p.Name.Split ('?', '=');
				if (condition.Length == 3 && condition [0] == key && request != null && ((string)request [condition [1]] ?? "null") == condition [2]) {
					list = p.Value as JArray;
				}
			}
			int at = topic.IndexOf (":channel:");
			Dictionary<string, JToken> named = new Dictionary<string, JToken> ();
			named ["$topic_id"] = at < 0 ? JValue.CreateNull () : new JValue (topic.Substring (at + ":channel:".Length));
			if (list != null) {
				foreach (JToken item in list) {
					// A frame marked each_seated_chair is pushed once for each seated chair, any other once.
					foreach (int chair in (bool?)item ["each_seated_chair"] == true ? SeatedChairs (topic) : new List<int> { -1 }) {
						named ["$chair"] = chair;
						frames.Add ((JObject)Fill (item, request, HttpAddress, named));
					}
				}
			}
			return frames;
		}

		/// <summary>The indexes of the chairs seated in the update:state that a join of the topic's table is answered with.</summary>
		List<int> SeatedChairs (string topic) {
			List<int> seated = new List<int> ();
			foreach (JToken frame in replies ["phx_join:" + PhoenixSession.TopicPrefix (topic)] as JArray ?? new JArray ()) {
				JArray chairs = (string)frame ["event"] == "update:state" ? frame.SelectToken ("payload.response.game_play_state.chairs") as JArray : null;
				for (int i = 0; chairs != null && i < chairs.Count; i++) {
					if (chairs [i].Type != JTokenType.Null) {
						seated.Add (i);
					}
				}
			}
			return seated;
		}

		static JToken Fill (JToken template, JObject request, string http, Dictionary<string, JToken> named) {
			if (template is JObject) {
				JObject result = new JObject ();
				foreach (JProperty p in ((JObject)template).Properties ()) {
					result [p.Name] = Fill (p.Value, request, http, named);
				}
				return result;
			}
			if (template is JArray) {
				JArray result = new JArray ();
				foreach (JToken item in (JArray)template) {
					result.Add (Fill (item, request, http, named));
				}
				return result;
			}
			if (template.Type == JTokenType.String) {
				string s = (string)template;
				if (s == "$token" || s == "$uuid") {
					return new JValue (Guid.NewGuid ().ToString ());
				}
				if (named.ContainsKey (s)) {
					return named [s].DeepClone ();
				}
				if (s.StartsWith ("$http")) {
					return new JValue (http + s.Substring ("$http".Length));
				}
				if (s.StartsWith ("$request.")) {
					JToken value = request == null ? null : request [s.Substring ("$request.".Length)];
					return value == null ? JValue.CreateNull () : value.DeepClone ();
				}
				if (s.StartsWith ("$sum:")) {
					return new JValue (Sum (s.Substring ("$sum:".Length), request));
				}
			}
			return template.DeepClone ();
		}

		/// <summary>
		/// Adds up the terms, each a product of numbers and "$request.&lt;key&gt;" values.
		/// </summary>
		static long Sum (string terms, JObject request) {
			double total = 0;
			foreach (System.Text.RegularExpressions.Match term in System.Text.RegularExpressions.Regex.Matches (terms, "([+-]?)([^+-]+)")) {
				double product = 1;
				foreach (string factor in term.Groups [2].Value.Split ('*')) {
					product *= factor.StartsWith ("$request.") ? (double)request [factor.Substring ("$request.".Length)] : double.Parse (factor, System.Globalization.CultureInfo.InvariantCulture);
				}
				total += term.Groups [1].Value == "-" ? -product : product;
			}
			return (long)total;
		}

		void OnGet (object sender, HttpRequestEventArgs e) {
			string path = e.Request.Url.AbsolutePath;
			Log ("HTTP GET " + path);
			byte[] body;
			if (path == "/user/auth") {
				e.Response.StatusCode = 200;
				body = Encoding.UTF8.GetBytes ("{\"success\":true,\"response\":{}}");
			} else if (path.EndsWith (".png") || Kept (path) != null) {
				e.Response.StatusCode = 200;
				e.Response.ContentType = "image/png";
				e.Response.WriteContent (Kept (path) ?? blankPNG);
				return;
			} else {
				e.Response.StatusCode = 404;
				body = Encoding.UTF8.GetBytes ("{\"success\":false,\"response\":{}}");
			}
			e.Response.ContentType = "application/json";
			e.Response.ContentEncoding = Encoding.UTF8;
			e.Response.WriteContent (body);
		}

		/// <summary>
		/// The image host's upload: keeps the posted file (the form's file part) and answers where it now is.
		/// </summary>
		void OnPost (object sender, HttpRequestEventArgs e) {
			string path = e.Request.Url.AbsolutePath;
			MemoryStream posted = new MemoryStream ();
			e.Request.InputStream.CopyTo (posted);
			byte[] file = FilePart (posted.ToArray (), e.Request.ContentType);
			if (path != "/upload" || file == null) {
				Log ("HTTP POST " + path + " refused");
				e.Response.StatusCode = 404;
				return;
			}
			string name = "/uploads/" + Guid.NewGuid ().ToString ("N") + ".png";
			lock (files) {
				files [name] = file;
			}
			string url = HttpAddress + name;
			Log ("HTTP POST /upload " + file.Length + " bytes -> " + url);
			JObject answer = new JObject { { "url", url }, { "secure_url", url } };
			e.Response.StatusCode = 200;
			e.Response.ContentType = "application/json";
			e.Response.ContentEncoding = Encoding.UTF8;
			e.Response.WriteContent (Encoding.UTF8.GetBytes (answer.ToString (Formatting.None)));
		}

		byte[] Kept (string path) {
			lock (files) {
				byte[] file;
				return files.TryGetValue (path, out file) ? file : null;
			}
		}

		/// <summary>The bytes of the first part of a multipart/form-data body, or null.</summary>
		static byte[] FilePart (byte[] body, string contentType) {
			int at = contentType == null ? -1 : contentType.IndexOf ("boundary=");
			if (at < 0) {
				return null;
			}
			string boundary = contentType.Substring (at + "boundary=".Length).Trim ('"');
			int start = IndexOf (body, Encoding.ASCII.GetBytes ("\r\n\r\n"), 0);
			int end = start < 0 ? -1 : IndexOf (body, Encoding.ASCII.GetBytes ("\r\n--" + boundary), start);
			if (end < 0) {
				return null;
			}
			byte[] part = new byte[end - start - 4];
			Array.Copy (body, start + 4, part, 0, part.Length);
			return part;
		}

		static int IndexOf (byte[] data, byte[] pattern, int from) {
			for (int i = from; i <= data.Length - pattern.Length; i++) {
				int j = 0;
				while (j < pattern.Length && data [i + j] == pattern [j]) {
					j++;
				}
				if (j == pattern.Length) {
					return i;
				}
			}
			return -1;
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
			foreach (JObject reply in Server.Replies (key, request, topic)) {
				PushFrame (topic, (string)reply ["event"], reply ["payload"], null);
			}
		}

		/// <summary>
		/// The topic without the id after ":channel", e.g. "v1_3_11:sub_room:channel:42" -> "v1_3_11:sub_room:channel".
		/// </summary>
		internal static string TopicPrefix (string topic) {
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
