// Replacement for the JSONObject library (not that library): the members DailyTime calls. The
// parsing is handed on to System.Text.Json; an object's values (or an array's elements) are in list.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type = Type.NULL;
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();
	public string str;
	string m_Raw = "null";

	public JSONObject(string json)
	{
		using (JsonDocument doc = JsonDocument.Parse(json)) Fill(doc.RootElement);
	}
	JSONObject(JsonElement e) { Fill(e); }

	void Fill(JsonElement e)
	{
		m_Raw = e.GetRawText();
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				type = Type.OBJECT;
				foreach (JsonProperty p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
				break;
			case JsonValueKind.Array:
				type = Type.ARRAY;
				foreach (JsonElement item in e.EnumerateArray()) list.Add(new JSONObject(item));
				break;
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; break;
			case JsonValueKind.True:
			case JsonValueKind.False: type = Type.BOOL; break;
		}
	}

	public bool HasField(string name) { return type == Type.OBJECT && keys.Contains(name); }
	public JSONObject GetField(string name) { int i = keys.IndexOf(name); return i < 0 ? null : list[i]; }
	/// <summary>The value as JSON text: a string keeps its quotes.</summary>
	public override string ToString() { return m_Raw; }
}
