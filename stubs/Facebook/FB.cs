// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): initialises at once, signs in one
// local player whose id comes from the setting FACEBOOK_USER_ID, whose friends who play, with their
// scores, come from the setting FACEBOOK_FRIENDS (id:name:score,…; default none), and prints each app
// event, share and score post as one line. Canvas payments answer unpaid: every purchase comes back cancelled.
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

        /// <summary>The Graph API: the signed-in player's friends ("/me/friends"), each with its scores; other requests fail.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            var result = new GraphResult();
            if (!IsLoggedIn || method != HttpMethod.GET || !query.StartsWith("/me/friends"))
                result.Error = "Unsupported request: " + query;
            else
            {
                var friends = new List<object>();
                foreach (string entry in (Environment.GetEnvironmentVariable("FACEBOOK_FRIENDS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] f = entry.Split(':');
                    var score = new Dictionary<string, object> { ["score"] = long.Parse(f[2]) };
                    friends.Add(new Dictionary<string, object> { ["id"] = f[0], ["name"] = f[1],
                        ["scores"] = new Dictionary<string, object> { ["data"] = new List<object> { score } } });
                }
                result.ResultDictionary = new Dictionary<string, object> { ["data"] = friends };
                result.RawResult = System.Text.Json.JsonSerializer.Serialize(result.ResultDictionary);
            }
            callback?.Invoke(result);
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

    public enum HttpMethod { GET }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken;
        public string UserId, UserName;
    }
}
