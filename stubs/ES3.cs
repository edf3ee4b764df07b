// Small working replacement for the Easy Save (ES3) file calls that the game makes: a save file is a plain
// JSON object of key to value, under DataFolder (the working directory unless the example or a test sets it).
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class ES3
{
    public static string DataFolder = "";

    static string PathOf(string file)
    {
        return Path.Combine(DataFolder, file);
    }

    public static bool FileExists(string file)
    {
        return File.Exists(PathOf(file));
    }

    public static void Save<T>(string key, T value, string file)
    {
        JsonObject all = FileExists(file) ? JsonNode.Parse(File.ReadAllText(PathOf(file))).AsObject() : new JsonObject();
        all[key] = JsonSerializer.SerializeToNode(value);
        File.WriteAllText(PathOf(file), all.ToJsonString());
    }

    public static T Load<T>(string key, string file)
    {
        JsonNode value = JsonNode.Parse(File.ReadAllText(PathOf(file)))[key];
        if (value == null) throw new System.Collections.Generic.KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + file + "\"");
        return value.Deserialize<T>();
    }
}
