// Stand-in for Unity's device and platform surface: Screen, SleepTimeout, SystemInfo, Handheld, TouchScreenKeyboard, RectTransformUtility, WWW/WWWForm and the platform enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer = 8, Android = 11
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage
    {
        English
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>A 1920x1080 screen.</summary>
    public sealed class Screen
    {
        static int s_Width = 1920;
        static int s_Height = 1080;

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        /// <summary>
        /// Setting this only stores the value, while in Unity it changes when the device may dim
        /// and sleep.
        /// </summary>
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public sealed class SystemInfo
    {
        /// <summary>
        /// The model is fixed here, while Unity reports the actual device model.
        /// </summary>
        public static string deviceModel { get { return "PC"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public sealed class Handheld
    {
        /// <summary>
        /// This stub only writes a console line, where Unity makes a handheld device vibrate.
        /// </summary>
        public static void Vibrate() { Console.WriteLine("[Vibrate]"); }
    }

    public enum TouchScreenKeyboardType
    {
        Default, Search
    }

    /// <summary>No keyboard shows; the object holds what a user (a test) puts in text, done and wasCanceled.</summary>
    public class TouchScreenKeyboard
    {
        public string text;
        public bool done;
        public bool wasCanceled;
        public bool active = true;
        public TouchScreenKeyboardType type;

        /// <summary>
        /// The autocorrection, multiline and secure arguments are ignored and no keyboard opens,
        /// whereas in Unity they configure the on-screen keyboard that Open shows.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
            bool autocorrection = true, bool multiline = false, bool secure = false)
        {
            TouchScreenKeyboard k = new TouchScreenKeyboard();
            k.text = text ?? "";
            k.type = keyboardType;
            return k;
        }
    }

    /// <summary>Screen points map to world points one to one (see Camera), so the conversions are
    /// plain transforms and always succeed.</summary>
    public sealed class RectTransformUtility
    {
        /// <summary>
        /// The cam argument is ignored and the result is always true. Unity casts a ray from the
        /// camera onto the rectangle's plane and returns false when the ray misses that plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect == null ? screenPoint : (Vector2)rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
            return true;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect == null ? 0f : rect.position.z);
            return true;
        }
    }

    /// <summary>Form fields for a WWW post: url-encoded, or multipart once binary data is added.</summary>
    public class WWWForm
    {
        readonly List<string> names = new List<string>();
        readonly List<byte[]> values = new List<byte[]>();
        readonly List<string> fileNames = new List<string>();
        readonly List<string> types = new List<string>();
        readonly string boundary = "unity-" + Guid.NewGuid().ToString("N").Substring(0, 24);
        bool multipart;

        public void AddField(string fieldName, string value)
        {
            names.Add(fieldName); values.Add(Encoding.UTF8.GetBytes(value ?? "")); fileNames.Add(null); types.Add("text/plain; charset=\"utf-8\"");
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
        {
            multipart = true;
            names.Add(fieldName); values.Add(contents ?? new byte[0]);
            fileNames.Add(fileName ?? fieldName + ".dat"); types.Add(mimeType ?? "application/octet-stream");
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = multipart ? "multipart/form-data; boundary=\"" + boundary + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                if (!multipart)
                {
                    for (int i = 0; i < names.Count; i++)
                    {
                        string pair = (i > 0 ? "&" : "") + Uri.EscapeDataString(names[i]) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(values[i]));
                        byte[] b = Encoding.UTF8.GetBytes(pair);
                        ms.Write(b, 0, b.Length);
                    }
                    return ms.ToArray();
                }
                for (int i = 0; i < names.Count; i++)
                {
                    string head = "--" + boundary + "\r\nContent-Type: " + types[i] + "\r\nContent-disposition: form-data; name=\"" + names[i] + "\""
                        + (fileNames[i] != null ? "; filename=\"" + fileNames[i] + "\"" : "") + "\r\n\r\n";
                    byte[] hb = Encoding.UTF8.GetBytes(head);
                    ms.Write(hb, 0, hb.Length);
                    ms.Write(values[i], 0, values[i].Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                byte[] end = Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return ms.ToArray();
            }
        }
    }

    /// <summary>An HTTP request that starts when made: GET without post data, POST with it. A
    /// coroutine that yields it resumes once isDone. A failed request sets error (for example
    /// "404 Not Found"); the body is kept either way.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        readonly string m_Url;
        volatile bool m_Done;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();

        public WWW(string url) : this(url, (byte[])null, null) { }

        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            Dictionary<string, string> h = headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers);
            Task.Run(() => Send(url, postData, h));
        }

        async Task Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                foreach (KeyValuePair<string, string> kv in headers)
                {
                    if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        if (req.Content != null) req.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                    }
                    else
                    {
                        req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                    }
                }
                using (HttpResponseMessage resp = await client.SendAsync(req).ConfigureAwait(false))
                {
                    m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    Dictionary<string, string> rh = new Dictionary<string, string>();
                    foreach (var kv in resp.Headers) rh[kv.Key.ToUpperInvariant()] = string.Join(", ", kv.Value);
                    foreach (var kv in resp.Content.Headers) rh[kv.Key.ToUpperInvariant()] = string.Join(", ", kv.Value);
                    rh["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    m_ResponseHeaders = rh;
                    if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                Exception inner = e;
                while (inner.InnerException != null) inner = inner.InnerException;
                m_Error = inner.Message;
            }
            finally
            {
                m_Done = true;
            }
        }

        public override bool keepWaiting { get { return !m_Done; } }
        public string url { get { return m_Url; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
        public string text { get { return m_Done ? Encoding.UTF8.GetString(m_Bytes) : ""; } }

        /// <summary>A new blank texture once the response arrived (sized from the bytes when they are
        /// a PNG, else 2x2); null before.</summary>
        public Texture2D texture
        {
            get
            {
                if (!m_Done) return null;
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(m_Bytes);
                return t;
            }
        }

        /// <summary>
        /// Dispose does nothing here, so a request in flight still runs to its end, whereas Unity's
        /// WWW aborts an unfinished request and frees its resources.
        /// </summary>
        public void Dispose() { }
    }
}
