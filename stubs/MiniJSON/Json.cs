/*
 * Stand-in for MiniJSON: Json.Deserialize gives Dictionary<string, object>, List<object>, string,
 * long, double, bool or null (null for text that is not JSON); Json.Serialize writes those back.
 * The parsing is System.Text.Json's.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    return Convert(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Convert(p.Value);
                    return d;
                case JsonValueKind.Array:
                    List<object> l = new List<object>();
                    foreach (JsonElement i in e.EnumerateArray()) l.Add(Convert(i));
                    return l;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number:
                    long n;
                    return e.TryGetInt64(out n) ? (object)n : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static string Serialize(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms))
                {
                    Write(w, obj);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private static void Write(Utf8JsonWriter w, object v)
        {
            switch (v)
            {
                case null: w.WriteNullValue(); break;
                case string s: w.WriteStringValue(s); break;
                case bool b: w.WriteBooleanValue(b); break;
                case IDictionary d:
                    w.WriteStartObject();
                    foreach (DictionaryEntry e in d)
                    {
                        w.WritePropertyName(e.Key.ToString());
                        Write(w, e.Value);
                    }
                    w.WriteEndObject();
                    break;
                case IList l:
                    w.WriteStartArray();
                    foreach (object i in l) Write(w, i);
                    w.WriteEndArray();
                    break;
                case char c: w.WriteStringValue(c.ToString()); break;
                // A NaN or infinite float or double throws an ArgumentException here, where
                // MiniJSON writes it out as text.
                case float f: w.WriteNumberValue(f); break;
                case double f: w.WriteNumberValue(f); break;
                case decimal m: w.WriteNumberValue(m); break;
                // A ulong above long.MaxValue makes Convert.ToInt64 throw an OverflowException,
                // while MiniJSON writes the number.
                case System.IConvertible n when v.GetType().IsPrimitive: w.WriteNumberValue(System.Convert.ToInt64(n)); break;
                default: w.WriteStringValue(v.ToString()); break;
            }
        }
    }
}
