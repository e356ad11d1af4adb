// Stand-in for the Facebook Unity SDK: the delegates, result interfaces, AccessToken and HttpMethod the sign-in code uses.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        /// <summary>
        /// Only GET is defined in this stub, unlike the SDK's HttpMethod, which also has POST and
        /// DELETE.
        /// </summary>
        GET
    }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public interface IAppInviteResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
    }

    public class AccessToken
    {
        public AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions)
        {
            TokenString = tokenString;
            UserId = userId;
            ExpirationTime = expirationTime;
            Permissions = permissions;
        }

        /// <summary>The token of the signed-in user; null when nobody is signed in.</summary>
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }
        public string UserId { get; private set; }
        public DateTime ExpirationTime { get; private set; }
        public IEnumerable<string> Permissions { get; private set; }
    }

    /// <summary>One result type answers every call.</summary>
    internal class StandInResult : ILoginResult, IShareResult, IAppInviteResult, IGraphResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public AccessToken AccessToken { get; set; }
        public string PostId { get; set; }

        internal static StandInResult MakeCancelled()
        {
            Dictionary<string, object> d = new Dictionary<string, object> { { "cancelled", true } };
            return new StandInResult { Cancelled = true, ResultDictionary = d, RawResult = "{\"cancelled\":true}" };
        }

        internal static StandInResult MakeError(string message)
        {
            Dictionary<string, object> d = new Dictionary<string, object> { { "error", message } };
            return new StandInResult
            {
                Error = message,
                ResultDictionary = d,
                RawResult = Newtonsoft.Json.JsonConvert.SerializeObject(new { error = new { message = message } })
            };
        }
    }
}
