// Stand-in for the game's own server, continued: the social requests of the profile, legion,
// leaderboard, chat and inbox screens (see GameServer.cs).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json.Nodes;

namespace UnityHost
{
    public static partial class GameServer
    {
        static string AnswerSocial(string path, string id, NameValueCollection form)
        {
            CloseTournamentIfDue();
            int since = int.TryParse(form["serial_number"], out int s) ? s : 0;
            switch (path)
            {
                case "getUserProfile":
                    return new JsonObject { ["data"] = Player(id, false) }.ToJsonString();
                case "getLeaderBoard":
                    return LeaderBoard(id, form["type"]);
                case "getLegionMembers":
                    return LegionMembers(form["legion_id"]);
                case "searchLegion":
                    string text = (form["name"] ?? "").ToLowerInvariant();
                    return Rows(legions.Keys.Where(l => Str(legions[l]["legion_name"]).ToLowerInvariant().Contains(text)).Select(l => Legion(l, false))).ToJsonString();
                case "joinLegion":
                    return JoinRequest(id, form["legion_id"]);
                case "getLegionChat":
                    string room = LegionOf(id);
                    return Rows(room == "0" || !legionChats.ContainsKey(room) ? new JsonObject[0] : Since(legionChats[room], since).Reverse().Select(Chat)).ToJsonString();
                case "setLegionChat":
                    if (LegionOf(id) == "0") return "false";
                    Post(legionChats[LegionOf(id)], id, JsonNode.Parse(form["json"]).AsObject());
                    return "true";
                case "getGlobalChat":
                    if (mutedUntil.TryGetValue(id, out DateTime until) && until > DateTime.UtcNow)
                        return Rows(new[] { new JsonObject { ["blockTimer"] = (int)(until - DateTime.UtcNow).TotalSeconds, ["serial_number"] = since } }).ToJsonString();
                    if (form["chat_room_id"] != GlobalRoom.ToString())
                        return Rows(new[] { new JsonObject { ["chat_room_id"] = GlobalRoom, ["serial_number"] = globalChat.Count == 0 ? globalRoomSerial : Int(globalChat.Last()["serial_number"]) } }).ToJsonString();
                    return Rows(Since(globalChat, since).Reverse().Select(Chat)).ToJsonString();
                case "setGlobalChat":
                    if (mutedUntil.TryGetValue(id, out DateTime muted) && muted > DateTime.UtcNow) return "false";
                    Post(globalChat, id, JsonNode.Parse(form["json"]).AsObject());
                    return "true";
                case "reportUser":
                    string reported = profiles.Keys.FirstOrDefault(d => Int(profiles[d]["userId"]).ToString() == form["reported_user_id"]);
                    if (reported == null) return "false";
                    if (!reports.TryGetValue(reported, out HashSet<string> by)) reports[reported] = by = new HashSet<string>();
                    by.Add(id);
                    if (by.Count >= 3)
                    {
                        mutedUntil[reported] = DateTime.UtcNow.AddDays(1);
                        by.Clear();
                    }
                    return "true";
                case "getInbox":
                    return Rows(Since(Inbox(id), since).Select(m => Aged(m))).ToJsonString();
                case "inboxResponse":
                    JsonObject message = Inbox(id).FirstOrDefault(m => Int(m["serial_number"]) == since);
                    if (message == null) return "false";
                    Inbox(id).Remove(message);
                    var refused = joinRequests.Where(r => r.Value.inboxSerial == since).ToList();
                    foreach (var r in refused) Answer(r.Key, false, null);
                    return "true";
                case "legionJoinResponse":
                    var asked = joinRequests.Where(r => r.Value.inboxSerial == since && r.Value.legion == form["legion_id"]).ToList();
                    return asked.Count == 1 && Owns(id, asked[0].Value.legion) ? Answer(asked[0].Key, true, Str(Player(id, false)["name"])) : "false";
                case "legionRequestResponse":
                    return joinRequests.TryGetValue(since, out var request) && Owns(id, request.legion) ? Answer(since, form["answer"] == "yes", form["name"]) : "false";
                default:
                    return null;
            }
        }

        static int globalRoomSerial;

        static string Str(JsonNode n) => n?.ToString() ?? "";
        static int Int(JsonNode n) => n == null ? 0 : (int)double.Parse(n.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        static JsonObject Rows(IEnumerable<JsonObject> rows) => new JsonObject { ["data"] = new JsonArray(rows.Select(r => (JsonNode)r).ToArray()) };
        static IEnumerable<JsonObject> Since(List<JsonObject> list, int serialNumber) => list.Where(m => Int(m["serial_number"]) > serialNumber).ToList();
        static List<JsonObject> Inbox(string device) => inboxes.TryGetValue(device, out var list) ? list : inboxes[device] = new List<JsonObject>();
        static string LegionOf(string device) => profiles.TryGetValue(device, out JsonObject p) && p["legion"] != null ? Str(p["legion"]) : "0";
        static bool Owns(string device, string legion) => legions.TryGetValue(legion, out JsonObject l) && Str(l["owner"]) == device;
        static IEnumerable<string> Members(string legion) => profiles.Keys.Where(d => LegionOf(d) == legion).ToList();

        /// <summary>A player's profile as the screens read it; with tournament, "medals" are the ones won in the running tournament.</summary>
        static JsonObject Player(string device, bool tournament)
        {
            JsonObject p = Merge(profiles, device, null);
            if (p["userId"] == null) p["userId"] = profiles.Values.Max(v => Int(v["userId"])) + 1;
            var record = new JsonObject { ["userId"] = Int(p["userId"]), ["name"] = p["name"] == null ? "Player " + Int(p["userId"]) : Str(p["name"]),
                ["Country"] = p["Country"] == null ? "India" : Str(p["Country"]), ["rank"] = p["rank"] == null ? "Warrior" : Str(p["rank"]) };
            foreach (string key in new[] { "level", "medals", "battles", "deathBlows", "deaths", "kill", "tanks_captured", "tanks_destroyed" })
                record[key] = Int(p[key]);
            record["medals"] = Medals(device, tournament);
            string legion = LegionOf(device);
            record["status_in_legion"] = legion == "0" ? "" : Owns(device, legion) ? "Commander" : "Member";
            record["legion"] = Legion(legion, tournament);
            return record;
        }

        static JsonObject Legion(string legion, bool tournament)
        {
            if (!legions.TryGetValue(legion, out JsonObject l)) return new JsonObject { ["id"] = "0" };
            var members = Members(legion);
            return new JsonObject { ["id"] = legion, ["name"] = Str(l["legion_name"]), ["symbol"] = Str(l["symbol"]), ["members"] = members.Count(),
                ["score"] = members.Sum(d => Medals(d, tournament)) };
        }

        static int Medals(string device, bool tournament)
        {
            int medals = Int(Merge(profiles, device, null)["medals"]);
            if (!tournamentStart.ContainsKey(device)) tournamentStart[device] = medals;
            return tournament ? medals - tournamentStart[device] : medals;
        }

        static string CreateLegion(string device, string legion, string json)
        {
            if (string.IsNullOrEmpty(legion))
            {
                if (LegionOf(device) != "0") return "false";
                legion = (legions.Count + 1).ToString();
                Merge(legions, legion, json)["owner"] = device;
                legionChats[legion] = new List<JsonObject>();
                Merge(profiles, device, null)["legion"] = legion;
                return "true";
            }
            if (!Owns(device, legion)) return "false";
            Merge(legions, legion, json);
            return "true";
        }

        static string LeaderBoard(string device, string type)
        {
            bool tournament = type == "0" || type == "1", ofLegions = type == "0" || type == "2";
            List<JsonObject> rows = ofLegions
                ? legions.Keys.Select(l => Legion(l, tournament)).OrderByDescending(r => Int(r["score"])).ToList()
                : profiles.Keys.Select(d => Player(d, tournament)).OrderByDescending(r => Int(r["medals"])).ToList();
            string own = ofLegions ? LegionOf(device) : Int(Player(device, false)["userId"]).ToString();
            int rank = rows.FindIndex(r => Str(ofLegions ? r["id"] : r["userId"]) == own);
            JsonObject reply = Rows(rows);
            reply["rank"] = rank < 0 ? 10000 : rank;
            reply["own"] = ofLegions ? Legion(own, tournament) : Player(device, tournament);
            reply["time_left"] = (int)(tournamentEnd - DateTime.UtcNow).TotalSeconds;
            return reply.ToJsonString();
        }

        static string LegionMembers(string legion)
        {
            JsonObject reply = Rows(Members(legion ?? "").Select(d => Player(d, false)));
            reply["legion"] = Legion(legion ?? "", false);
            return reply.ToJsonString();
        }

        /// <summary>Ends the tournament when its time is up: awards in the winners' inboxes, then a new one.</summary>
        static void CloseTournamentIfDue()
        {
            if (DateTime.UtcNow < tournamentEnd) return;
            var players = profiles.Keys.OrderByDescending(d => Medals(d, true)).Take(playerAwards.Length).ToList();
            for (int i = 0; i < players.Count; i++) Award(players[i], playerAwards[i], "Tournament: your place " + (i + 1) + ".");
            var top = legions.Keys.OrderByDescending(l => Int(Legion(l, true)["score"])).Take(legionAwards.Length).ToList();
            for (int i = 0; i < top.Count; i++)
                foreach (string member in Members(top[i])) Award(member, legionAwards[i], "Tournament: your legion's place " + (i + 1) + ".");
            foreach (string device in profiles.Keys) tournamentStart[device] = Int(profiles[device]["medals"]);
            tournamentEnd = DateTime.UtcNow + tournamentLength;
        }

        static void Award(string device, int gems, string description) =>
            Inbox(device).Add(new JsonObject { ["serial_number"] = ++serial, ["message_type"] = "Award", ["quantity"] = gems.ToString(), ["message_body"] = description, ["time"] = DateTime.UtcNow.Ticks });

        static JsonObject Post(List<JsonObject> room, string device, JsonObject message)
        {
            JsonObject sender = Player(device, false);
            message["serial_number"] = ++serial;
            message["sender_user_id"] = Int(sender["userId"]);
            message["sender_user_name"] = Str(sender["name"]);
            message["rank"] = Str(sender["rank"]);
            message["status_in_legion"] = Str(sender["status_in_legion"]);
            if (message["message_type"] == null) message["message_type"] = "Text";
            message["device"] = device;
            message["time"] = DateTime.UtcNow.Ticks;
            room.Add(message);
            return message;
        }

        /// <summary>A stored message with its age in seconds, as the clients read it.</summary>
        static JsonObject Aged(JsonObject stored)
        {
            var m = (JsonObject)stored.DeepClone();
            m["message_time"] = (int)(DateTime.UtcNow - new DateTime(m["time"].GetValue<long>())).TotalSeconds;
            m.Remove("time");
            m.Remove("device");
            return m;
        }

        static JsonObject Chat(JsonObject stored)
        {
            JsonObject m = Aged(stored);
            if (stored["device"] != null && LegionOf(Str(stored["device"])) is string legion && legion != "0")
            {
                m["legion_name"] = Str(legions[legion]["legion_name"]);
                m["legion_symbol"] = Str(legions[legion]["symbol"]);
            }
            return m;
        }

        static string JoinRequest(string device, string legion)
        {
            if (legion == null || !legions.ContainsKey(legion) || LegionOf(device) != "0") return "false";
            string name = Str(Player(device, false)["name"]);
            JsonObject chat = Post(legionChats[legion], device, new JsonObject { ["message_type"] = "Request", ["message_body"] = name + " wants to join the legion." });
            JsonObject asker = Player(device, false);
            var inbox = new JsonObject { ["serial_number"] = ++serial, ["message_type"] = "Request", ["sender_user_name"] = name, ["rank"] = Str(asker["rank"]),
                ["legion_id"] = legion, ["message_body"] = name + " wants to join your legion.", ["time"] = DateTime.UtcNow.Ticks };
            Inbox(Str(legions[legion]["owner"])).Add(inbox);
            joinRequests[Int(chat["serial_number"])] = (device, legion, Int(inbox["serial_number"]));
            return "true";
        }

        /// <summary>Answers a join request: yes makes the asker a member (whose client reloads its profile); either way it is closed.</summary>
        static string Answer(int chatSerial, bool yes, string answeredBy)
        {
            var (device, legion, inboxSerial) = joinRequests[chatSerial];
            joinRequests.Remove(chatSerial);
            Inbox(Str(legions[legion]["owner"])).RemoveAll(m => Int(m["serial_number"]) == inboxSerial);
            bool joins = yes && LegionOf(device) == "0" && Members(legion).Count() < 50;
            var response = new JsonObject { ["msgNo"] = chatSerial };
            if (joins)
            {
                Merge(profiles, device, null)["legion"] = legion;
                Inbox(device).Add(new JsonObject { ["serial_number"] = ++serial, ["message_type"] = "Reload", ["time"] = DateTime.UtcNow.Ticks });
                response["msg"] = answeredBy + " let " + Str(Player(device, false)["name"]) + " in.";
            }
            Post(legionChats[legion], Str(legions[legion]["owner"]), new JsonObject { ["message_type"] = "Response", ["message_body"] = response.ToJsonString() });
            return joins || !yes ? "true" : "false";
        }
    }
}
