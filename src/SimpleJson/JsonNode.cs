/*
 * Converts JSON text into a tree of nodes with System.Text.Json and writes it back out. FromJson
 * parses a JsonDocument, and FromElement walks it recursively, making object nodes keyed by
 * property name, array nodes with ordered items, tagged value nodes and Null nodes. ToJson walks
 * the tree back into text. The explicit casts convert a value node's boxed Value.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJson
{
    /// <summary>
    /// JSON节点：对象（子节点按名字）、数组或值。
    /// </summary>
    public class JsonNode
    {
        /// <summary>
        /// Only object nodes fill _subNodes and only array nodes fill _items; array items can only
        /// be added here during parsing.
        /// </summary>
        readonly Dictionary<string, JsonNode> _subNodes = new Dictionary<string, JsonNode>();
        readonly List<JsonNode> _items = new List<JsonNode>();

        public NodeType NodeType { get; private set; }
        public ValueType ValueType { get; private set; }
        public object Value { get; private set; }

        public JsonNode(NodeType nodeType)
        {
            NodeType = nodeType;
        }

        public JsonNode(string value) : this(NodeType.Value)
        {
            ValueType = ValueType.String;
            Value = value;
        }

        JsonNode(ValueType valueType, object value) : this(NodeType.Value)
        {
            ValueType = valueType;
            Value = value;
        }

        public ICollection<string> SubNodeNames { get { return _subNodes.Keys; } }

        public JsonNode this[string name]
        {
            get
            {
                JsonNode node;
                // A missing name gives null rather than throwing, and on non-object nodes every
                // lookup gives null.
                return _subNodes.TryGetValue(name, out node) ? node : null;
            }
        }

        public void AddSubNode(string name, JsonNode node)
        {
            // A repeated name overwrites, so a JSON object with a duplicate key keeps its last
            // value.
            _subNodes[name] = node;
        }

        /// <summary>
        /// A null Value gives null; other values are formatted culture-independently, so a Double
        /// 1.5 gives "1.5" and a Boolean gives "True".
        /// </summary>
        public static explicit operator string(JsonNode node) { return node.Value == null ? null : Convert.ToString(node.Value, System.Globalization.CultureInfo.InvariantCulture); }
        /// <summary>
        /// Convert turns a null Value, as on Null or object nodes, into 0.
        /// </summary>
        public static explicit operator int(JsonNode node) { return Convert.ToInt32(node.Value); }
        public static explicit operator long(JsonNode node) { return Convert.ToInt64(node.Value); }

        public static JsonNode FromJson(string json)
        {
            // The document is disposed after FromElement has copied every value into nodes.
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return FromElement(doc.RootElement);
            }
        }

        static JsonNode FromElement(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var obj = new JsonNode(NodeType.Object);
                    foreach (JsonProperty p in e.EnumerateObject()) obj.AddSubNode(p.Name, FromElement(p.Value));
                    return obj;
                case JsonValueKind.Array:
                    var array = new JsonNode(NodeType.Array);
                    foreach (JsonElement item in e.EnumerateArray()) array._items.Add(FromElement(item));
                    return array;
                case JsonValueKind.String:
                    return new JsonNode(e.GetString());
                case JsonValueKind.Number:
                    long l;
                    // 42 becomes Int, 3000000000 becomes Long, and 1.5 fails TryGetInt64 and
                    // becomes Double.
                    if (!e.TryGetInt64(out l)) return new JsonNode(ValueType.Double, e.GetDouble());
                    return l >= int.MinValue && l <= int.MaxValue ? new JsonNode(ValueType.Int, (int)l) : new JsonNode(ValueType.Long, l);
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return new JsonNode(ValueType.Boolean, e.GetBoolean());
                default:
                    // Covers JSON null.
                    return new JsonNode(NodeType.Null);
            }
        }

        public string ToJson()
        {
            switch (NodeType)
            {
                case NodeType.Object:
                    var parts = new List<string>();
                    // Keys go through JsonSerializer, so they come out quoted and escaped.
                    foreach (var pair in _subNodes) parts.Add(JsonSerializer.Serialize(pair.Key) + ":" + pair.Value.ToJson());
                    return "{" + string.Join(",", parts) + "}";
                case NodeType.Array:
                    return "[" + string.Join(",", _items.ConvertAll(x => x.ToJson())) + "]";
                case NodeType.Value:
                    // Serialized by the value's runtime type: strings quoted, Booleans as
                    // true/false, numbers bare, and a null string as null.
                    return JsonSerializer.Serialize(Value);
                default:
                    return "null";
            }
        }
    }
}
