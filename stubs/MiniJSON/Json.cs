// Stand-in for MiniJSON (and the copy that the Lobi SDK ships as LobiMiniJSON): Deserialize gives
// objects as Dictionary<string, object> and arrays as List<object>; System.Text.Json parses.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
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
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					long whole;
					return e.TryGetInt64(out whole) ? (object)whole : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

namespace LobiMiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) { return MiniJSON.Json.Deserialize(json); }
	}
}
