/*
 * Lazily creates one shared serializer that writes JSON with camel-case property names and reads
 * JSON into typed objects, returning default values instead of throwing when parsing fails.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

public class JsonObjectSerializer
{
    private readonly JsonSerializerSettings settings = new JsonSerializerSettings
    {
        ContractResolver = new CamelCasePropertyNamesContractResolver() // ここでキャメルケースを指定
    };
    private static JsonObjectSerializer instance;
    public static JsonObjectSerializer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new JsonObjectSerializer();
            }

            return instance;
        }
    }

    public T Deserialize<T>(string content)
    {
        // Strings skip parsing and come back untouched, so a quoted JSON string keeps its quotes.
        if (typeof(T) == typeof(string))
        {
            return (T)(object)content;
        }

        try
        {
            return JsonConvert.DeserializeObject<T>(content);
        }
        catch (System.Exception)
        {
            // Any parse error yields default(T), which is null for classes and 0 for int.
            return default(T);
        }
    }

    public string Serialize<T>(T obj)
    {
        // The camel-case resolver writes a property such as EnemyLevel as enemyLevel.
        return JsonConvert.SerializeObject(obj, settings);
    }
}
