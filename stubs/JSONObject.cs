// A working replacement for the JSONObject library on System.Text.Json, with only the members the
// scripts call.
using System.Text.Json;

public class JSONObject
{
    readonly JsonElement element;

    public JSONObject(string json) : this(JsonDocument.Parse(json).RootElement) { }

    JSONObject(JsonElement element) { this.element = element; }

    public JSONObject this[string key] => element.TryGetProperty(key, out var value) ? new JSONObject(value) : null;
    public JSONObject this[int index] => new JSONObject(element[index]);
    public string str => element.GetString();
    public float n => element.GetSingle();
    public bool b => element.ValueKind == JsonValueKind.True;
    public int Count => element.ValueKind == JsonValueKind.Array ? element.GetArrayLength() : 0;
}
