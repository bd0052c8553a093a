using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

/// <summary>
/// An object read from JSON text. A missing key reads as the empty value of its type, a number sent
/// as a string reads as a number, and ToString of a number gives its text.
/// </summary>
public class JSON
{
    public Dictionary<string, object> fields = new Dictionary<string, object>();

    public JSON(string text) : this(JsonSerializer.Deserialize<JsonElement>(text))
    {
    }

    JSON(JsonElement json)
    {
        if (json.ValueKind == JsonValueKind.Object)
        {
            foreach (JsonProperty field in json.EnumerateObject())
            {
                fields[field.Name] = field.Value;
            }
        }
    }

    public JSON ToJSON(string key) { return (JSON)Read(key, typeof(JSON)); }
    public string ToString(string key) { return (string)Read(key, typeof(string)); }
    public int ToInt(string key) { return (int)Read(key, typeof(int)); }
    public bool ToBoolean(string key) { return (bool)Read(key, typeof(bool)); }
    public T[] ToArray<T>(string key) { return (T[])Read(key, typeof(T[])); }

    object Read(string key, Type type)
    {
        object value;
        return Convert(fields.TryGetValue(key, out value) ? (JsonElement)value : default(JsonElement), type);
    }

    static object Convert(JsonElement value, Type type)
    {
        if (type == typeof(JSON))
        {
            return new JSON(value);
        }
        if (type.IsArray)
        {
            JsonElement[] items = value.ValueKind == JsonValueKind.Array ? value.EnumerateArray().ToArray() : new JsonElement[0];
            Array array = Array.CreateInstance(type.GetElementType(), items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                array.SetValue(Convert(items[i], type.GetElementType()), i);
            }
            return array;
        }
        string text = value.ValueKind == JsonValueKind.String ? value.GetString()
            : value.ValueKind == JsonValueKind.Number || value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False ? value.GetRawText()
            : string.Empty;
        if (type == typeof(string))
        {
            return text;
        }
        double number;
        bool isNumber = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (type == typeof(bool))
        {
            return text == "true" || (isNumber && number != 0);
        }
        return (int)number;
    }
}
