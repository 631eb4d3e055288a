// Stand-in for the SimpleJSON parser that UTNotifications carries (UTNotifications.JSONNode): a
// parsed JSON value, handed on to System.Text.Json.
using System.Text.Json.Nodes;

namespace UTNotifications
{
    public class JSONNode
    {
        readonly JsonNode node;

        JSONNode(JsonNode node)
        {
            this.node = node;
        }

        public static JSONNode Parse(string aJSON) => new JSONNode(JsonNode.Parse(aJSON));

        public override string ToString() => node?.ToJsonString() ?? "null";
    }
}
