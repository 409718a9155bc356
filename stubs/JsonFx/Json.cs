// Replacement for JsonFx (JsonFx.Json, not served by NuGet): hands on to System.Text.Json,
// public fields included.
using System.Text.Json;

namespace JsonFx.Json
{
    public static class JsonWriter
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, value.GetType(), Options);
        }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return JsonSerializer.Deserialize<T>(value, JsonWriter.Options);
        }
    }
}
