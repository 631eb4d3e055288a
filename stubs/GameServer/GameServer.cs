// Stand-in for the game's own server (saves, profiles, legions, leaderboards, chat, inbox, push
// tokens, account sync): a small HTTP server on 127.0.0.1 that keeps what the clients send in memory
// and answers the game's form posts (ServerUrls / SDF) in the shapes their callers read. A week's
// tournament (the host can end it at once: EndTournament) ranks players by the medals won in it and
// legions by their members'; at its end the top ones get awards in their inbox. A player reported
// by three others is muted in the global chat for a day. Its setting for the client, showvideo, is "yes" unless
// the setting GAME_SERVER_SHOWVIDEO says otherwise. Host side: GameServer.Start / Stop.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

namespace UnityHost
{
    public static partial class GameServer
    {
        static HttpListener listener;
        static readonly object gate = new object();
        // Per player key (the form's device_id): the saved progress (a JSON text) and when it was saved.
        static readonly Dictionary<string, (string json, DateTime time)> saves = new Dictionary<string, (string, DateTime)>();
        static readonly Dictionary<string, JsonObject> profiles = new Dictionary<string, JsonObject>();
        static readonly Dictionary<string, JsonObject> legions = new Dictionary<string, JsonObject>();
        static readonly Dictionary<string, string> pushTokens = new Dictionary<string, string>();
        // Game-service player id -> the device id it was first seen with.
        static readonly Dictionary<string, string> linkedDevices = new Dictionary<string, string>();
        static readonly Dictionary<string, List<JsonObject>> legionChats = new Dictionary<string, List<JsonObject>>();
        static readonly List<JsonObject> globalChat = new List<JsonObject>();
        static readonly Dictionary<string, List<JsonObject>> inboxes = new Dictionary<string, List<JsonObject>>();
        // Join requests by the serial of their legion chat message: the requester and the legion.
        static readonly Dictionary<int, (string device, string legion, int inboxSerial)> joinRequests = new Dictionary<int, (string, string, int)>();
        static readonly Dictionary<string, HashSet<string>> reports = new Dictionary<string, HashSet<string>>();
        static readonly Dictionary<string, DateTime> mutedUntil = new Dictionary<string, DateTime>();
        // Each player's medals when the running tournament began, and when it ends.
        static readonly Dictionary<string, int> tournamentStart = new Dictionary<string, int>();
        static DateTime tournamentEnd;
        static readonly TimeSpan tournamentLength = TimeSpan.FromDays(7);
        static int serial;
        static string showVideo;
        const int GlobalRoom = 1;
        static readonly int[] playerAwards = { 150, 100, 50 }, legionAwards = { 1500, 1200, 500, 250, 100 };

        /// <summary>The running server's base address, or null.</summary>
        public static string Url { get; private set; }

        /// <summary>Starts the server on a free loopback port (emptied, its settings read), points GAME_SERVER_URL at it and returns its base address.</summary>
        public static string Start()
        {
            Stop();
            lock (gate)
            {
                saves.Clear(); profiles.Clear(); legions.Clear(); pushTokens.Clear(); linkedDevices.Clear();
                legionChats.Clear(); globalChat.Clear(); inboxes.Clear(); joinRequests.Clear(); reports.Clear(); mutedUntil.Clear();
                tournamentStart.Clear(); serial = 0; globalRoomSerial = ++serial;
                tournamentEnd = DateTime.UtcNow + tournamentLength;
                showVideo = Environment.GetEnvironmentVariable("GAME_SERVER_SHOWVIDEO") ?? "yes";
            }
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/";
            listener = new HttpListener();
            listener.Prefixes.Add(Url);
            listener.Start();
            listener.BeginGetContext(OnRequest, listener);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", Url);
            return Url;
        }

        /// <summary>The push registration id the server keeps for a device, or null.</summary>
        public static string PushToken(string deviceId)
        {
            lock (gate) return pushTokens.TryGetValue(deviceId, out string token) ? token : null;
        }

        /// <summary>A player with no save yet: the map's ten episodes of 25 missions, the first episode and its first mission open ("0"), the rest locked ("2").</summary>
        static readonly string NewPlayer = new JsonObject
        {
            ["missions"] = new JsonArray(Enumerable.Range(0, 10).Select(e => (JsonNode)new JsonArray(Enumerable.Range(0, 25).Select(m => (JsonNode)(e + m == 0 ? "0" : "2")).ToArray())).ToArray()),
            ["episodes"] = new JsonArray(Enumerable.Range(0, 10).Select(e => (JsonNode)(e == 0 ? "0" : "2")).ToArray()),
        }.ToJsonString();

        /// <summary>Ends the running tournament: the next request awards its winners.</summary>
        public static void EndTournament()
        {
            lock (gate) tournamentEnd = DateTime.UtcNow;
        }

        public static void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
            Url = null;
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
        }

        static void OnRequest(IAsyncResult result)
        {
            var l = (HttpListener)result.AsyncState;
            HttpListenerContext context;
            try { context = l.EndGetContext(result); }
            catch (Exception) { return; }
            l.BeginGetContext(OnRequest, l);
            string reply;
            int status = 200;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (gate) reply = Answer(context.Request.Url.AbsolutePath.Trim('/'), HttpUtility.ParseQueryString(body));
                if (reply == null) { status = 404; reply = "unknown request"; }
            }
            catch (Exception ex) { status = 500; reply = ex.Message; }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static JsonObject Merge(Dictionary<string, JsonObject> table, string key, string json)
        {
            if (!table.TryGetValue(key, out JsonObject target)) table[key] = target = new JsonObject();
            if (!string.IsNullOrEmpty(json))
                foreach (var pair in JsonNode.Parse(json).AsObject()) target[pair.Key] = pair.Value?.DeepClone();
            return target;
        }

        static string Answer(string path, NameValueCollection form)
        {
            string id = form["device_id"] ?? "";
            string player = form["game_service_player_id"] ?? "";
            switch (path)
            {
                case "saveUserData":
                    saves[id] = (form["json"] ?? "{}", DateTime.UtcNow);
                    return "true";
                case "getUserData":
                    return saves.TryGetValue(id, out var save) ? save.json : NewPlayer;
                case "getServerData":
                    return new JsonObject { ["showvideo"] = showVideo }.ToJsonString();
                case "updateUserProfile":
                    Merge(profiles, id, form["json"]);
                    return "true";
                case "createLegion":
                    return CreateLegion(id, form["legion_id"], form["json"]);
                case "enableNotification":
                    pushTokens[id] = form["device_token"];
                    return "true";
                case "getServerTime":
                    return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
                case "gameCenterVerifySignature":
                    return Prime31.PlayGameServices.WasIssued(form["authToken"]) ? "yes" : "no";
                case "gameCenterRequest":
                    // {"data":[status]}: 1 same device, 2 linked to another device (data[1]), 3 new (now linked).
                    if (!linkedDevices.TryGetValue(player, out string device))
                    {
                        linkedDevices[player] = id;
                        return "{\"data\":[3]}";
                    }
                    return device == id ? "{\"data\":[1]}" : new JsonObject { ["data"] = new JsonArray(2, device) }.ToJsonString();
                case "getGameCenterCase":
                    // "download": this device takes the linked device's progress and becomes the linked one.
                    if (form["gc_case_type"] == "download" && linkedDevices.TryGetValue(player, out string from))
                    {
                        if (saves.TryGetValue(from, out var other)) saves[id] = other;
                        linkedDevices[player] = id;
                    }
                    return "true";
                case "timeSinceUpdate":
                    return saves.TryGetValue(id, out var saved) ? ((int)(DateTime.UtcNow - saved.time).TotalSeconds).ToString() : "0";
                default:
                    return AnswerSocial(path, id, form);
            }
        }
    }
}
