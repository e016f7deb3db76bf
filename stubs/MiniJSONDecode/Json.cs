// Stand-in for MiniJSON's decoder: Json.Deserialize hands the parsing on to System.Text.Json and
// gives objects as Dictionary<string, object>, arrays as List<object>, and strings, numbers
// (long or double), bools and null; text that is not JSON gives null.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSONDecode
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
				{
					return Convert(document.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object Convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject()) dictionary[property.Name] = Convert(property.Value);
				return dictionary;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in element.EnumerateArray()) list.Add(Convert(item));
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long whole;
				if (element.TryGetInt64(out whole)) return whole;
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
