// Stand-in for JsonFx (JsonFx.Json.JsonWriter): serialization handed on to System.Text.Json.
using System.Text.Json;

namespace JsonFx.Json
{
    public class JsonWriter
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, options);
        }
    }
}
