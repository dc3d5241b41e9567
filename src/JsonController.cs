/*
 * Thin static wrappers that convert objects to JSON text and back via Newtonsoft.Json.
 */
using Newtonsoft.Json;

public class JsonController
{
    public static string GetJSONFromObject(object val)
    {
        return JsonConvert.SerializeObject(val);
    }

    public static T GetValueFromJSON<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
