// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): initialises at once, signs in one
// local player whose id comes from the setting FACEBOOK_USER_ID, and prints each app event, share
// and score post as one line. Canvas payments answer unpaid: every purchase comes back cancelled.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityHost;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static void Init() => IsInitialized = true;
        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, Action<AccessToken> callback)
        {
            string id = Environment.GetEnvironmentVariable("FACEBOOK_USER_ID") ?? "1000";
            AccessToken.CurrentAccessToken = new AccessToken { UserId = id, UserName = "Player " + id };
            callback?.Invoke(AccessToken.CurrentAccessToken);
        }

        public static void PostScore(int score) => Engine.Print("facebook score: " + score);

        public static void ShareLink(string contentTitle, string contentDescription) =>
            Engine.Print("facebook share: " + contentTitle + ": " + contentDescription);

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) =>
            Engine.Print("facebook event: " + logEvent + (valueToSum.HasValue ? " " + valueToSum.Value : "") +
                (parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))));

        /// <summary>Facebook Canvas payments: billing answers unpaid, so every purchase comes back cancelled.</summary>
        public static class Canvas
        {
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null,
                int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null,
                FacebookDelegate<IPayResult> callback = null)
            {
                Engine.Print("facebook pay: " + product + " x" + quantity + ": cancelled");
                callback?.Invoke(new PayResult { Cancelled = true, RawResult = "{\"product\":\"" + product + "\",\"cancelled\":true}" });
            }
        }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken;
        public string UserId, UserName;
    }
}
