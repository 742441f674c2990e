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

		// null for a missing key
		public JSONNode this[string key] {
			get { return element.TryGetProperty(key, out JsonElement child) ? new JSONNode(child) : null; }
		}
		public JSONNode this[int index] {
			get { return new JSONNode(element[index]); }
		}
		public string Value {
			get { return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText(); }
		}
		public int AsInt {
			get {
				int.TryParse(Value, out int value);
				return value;
			}
		}
		public int Count {
			get { return element.GetArrayLength(); }
		}
		public override string ToString() {
			return element.GetRawText();
		}
	}
}
