// Stands in for SimpleJSON (JSON.Parse and JSONNode), handing on to the served Newtonsoft.Json package.
// A node is read by key, as its text (Value) or as a whole number (AsInt); a key the JSON does not hold
// gives an empty node (Value "", AsInt 0). Date-like strings stay as written.
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JToken token;
        internal JSONNode(JToken token) { this.token = token; }

        public JSONNode this[string key] => new JSONNode((token as JObject)?[key]);

        /// <summary>A string as it is, a number or true/false as its JSON text; an object, array, null or missing node gives "".</summary>
        public string Value
        {
            get
            {
                switch (token?.Type)
                {
                    case JTokenType.String: return (string)token;
                    case JTokenType.Integer:
                    case JTokenType.Float:
                    case JTokenType.Boolean: return token.ToString(Formatting.None);
                    default: return "";
                }
            }
        }

        public int AsInt => double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? (int)v : 0;
    }

    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                return new JSONNode(JToken.ReadFrom(reader));
        }
    }
}
