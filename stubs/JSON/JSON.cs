// Stand-in for the Procurios JSON parser (Procurios.Public.JSON), which the project carries as
// PPJSON.JSON: JsonDecode turns a JSON text into Hashtable (objects), ArrayList (arrays), string,
// double (every number), bool and null. The parsing itself is System.Text.Json's.
using System.Collections;
using System.Text.Json;

namespace PPJSON
{
	public class JSON
	{
		// The decoded value, or null when the text is not valid JSON.
		public static object JsonDecode(string json)
		{
			if (json == null) return null;
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
					return Decode(document.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object Decode(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Hashtable table = new Hashtable();
					foreach (JsonProperty property in element.EnumerateObject())
						table[property.Name] = Decode(property.Value);
					return table;
				case JsonValueKind.Array:
					ArrayList list = new ArrayList();
					foreach (JsonElement item in element.EnumerateArray())
						list.Add(Decode(item));
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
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
