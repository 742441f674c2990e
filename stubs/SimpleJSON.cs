// Replacement for SimpleJSON, a JSON library that no registry here serves: the parsing is handed to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON {

	public static class JSON {
		public static JSONNode Parse(string json) {
			return new JSONNode(JsonDocument.Parse(json).RootElement);
		}
	}

	public class JSONNode {
		private readonly JsonElement element;

		internal JSONNode(JsonElement element) {
			this.element = element;
		}

		// A missing key or index gives a node that reads empty and equals null, as in SimpleJSON.
		public JSONNode this[string key] {
			get { return new JSONNode(element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement child) ? child : default); }
		}
		public JSONNode this[int index] {
			get { return new JSONNode(index >= 0 && index < Count ? element[index] : default); }
		}
		public string Value {
			get { return element.ValueKind == JsonValueKind.String ? element.GetString() : ToString(); }
		}
		public int AsInt {
			get {
				int.TryParse(Value, out int value);
				return value;
			}
		}
		public int Count {
			get { return element.ValueKind == JsonValueKind.Array ? element.GetArrayLength() : 0; }
		}
		public static bool operator ==(JSONNode a, JSONNode b) {
			return ReferenceEquals(a, b) || Missing(a) && Missing(b);
		}
		public static bool operator !=(JSONNode a, JSONNode b) {
			return !(a == b);
		}
		private static bool Missing(JSONNode node) {
			return ReferenceEquals(node, null) || node.element.ValueKind == JsonValueKind.Undefined || node.element.ValueKind == JsonValueKind.Null;
		}
		public override bool Equals(object o) {
			return base.Equals(o);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override string ToString() {
			return element.ValueKind == JsonValueKind.Undefined ? "" : element.GetRawText();
		}
	}
}
