// Stand-in for the package System.Json, which no registry serves: Parse, the string indexer and
// the explicit conversions, handed on to System.Text.Json.Nodes.
using System.Text.Json.Nodes;

namespace System.Json
{
    public class JsonValue
    {
        private readonly JsonNode node;

        private JsonValue(JsonNode node)
        {
            this.node = node;
        }

        public static JsonValue Parse(string jsonString) => new JsonValue(JsonNode.Parse(jsonString));

        public JsonValue this[string key] => new JsonValue(node[key]);

        public static explicit operator int(JsonValue value) => value.node.GetValue<int>();

        public static explicit operator string(JsonValue value) => value.node.GetValue<string>();

        public static explicit operator double(JsonValue value) => value.node.GetValue<double>();
    }
}
