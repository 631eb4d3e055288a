// Stand-in for Prime31's MiniJSON: encodes and decodes JSON through System.Text.Json, with
// objects as Hashtable, arrays as ArrayList and numbers as double, as its callers read them.
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Json;

/// <summary>
/// Decoding and encoding each recurse through nested values: text that fails to parse decodes to
/// null, and on encoding, dictionary keys go through ToString, chars become one-letter strings and
/// other non-collection values are written as doubles.
/// </summary>
public static class MiniJSON
{
    public static object jsonDecode(string json)
    {
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                return Convert(doc.RootElement);
        }
        catch (JsonException) { return null; }
    }

    static object Convert(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var table = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Convert(p.Value);
                return table;
            case JsonValueKind.Array:
                var list = new ArrayList();
                foreach (JsonElement item in e.EnumerateArray()) list.Add(Convert(item));
                return list;
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number: return e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }

    public static string jsonEncode(object json)
    {
        var stream = new MemoryStream();
        using (var writer = new Utf8JsonWriter(stream)) Write(writer, json);
        return Encoding.UTF8.GetString(stream.ToArray());
    }

    static void Write(Utf8JsonWriter w, object o)
    {
        switch (o)
        {
            case null: w.WriteNullValue(); break;
            case string s: w.WriteStringValue(s); break;
            case bool b: w.WriteBooleanValue(b); break;
            case IDictionary d:
                w.WriteStartObject();
                foreach (DictionaryEntry entry in d) { w.WritePropertyName(entry.Key.ToString()); Write(w, entry.Value); }
                w.WriteEndObject();
                break;
            case IEnumerable list:
                w.WriteStartArray();
                foreach (object item in list) Write(w, item);
                w.WriteEndArray();
                break;
            case char c: w.WriteStringValue(c.ToString()); break;
            default: w.WriteNumberValue(System.Convert.ToDouble(o, System.Globalization.CultureInfo.InvariantCulture)); break;
        }
    }
}
