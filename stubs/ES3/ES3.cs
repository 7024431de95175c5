// Stand-in for Easy Save 3 (ES3): the static save API, its settings and field attributes. A file is a JSON
// object under Application.persistentDataPath with one {"__type", "value"} entry per key; each Save rewrites
// its key. Written from the project's callers; saves and loads for real (Newtonsoft.Json).
using System;
using System.Collections.Generic;
using System.IO;
using ES3Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ES3
{
    public enum Location
    {
        File
    }

    public static void Save<T>(string key, T value, string filePath)
    {
        Save(key, value, filePath, null);
    }

    public static void Save<T>(string key, T value, string filePath, ES3Settings settings)
    {
        JObject file = ReadFile(filePath) ?? new JObject();
        file[key] = ES3TypeMgr.Write(value, typeof(object), null);
        WriteFile(filePath, file, settings);
    }

    public static object Load(string key, string filePath)
    {
        return Load<object>(key, filePath, (ES3Settings)null);
    }

    public static T Load<T>(string key, string filePath)
    {
        return Load<T>(key, filePath, (ES3Settings)null);
    }

    public static T Load<T>(string key, string filePath, T defaultValue)
    {
        return KeyExists(key, filePath) ? Load<T>(key, filePath) : defaultValue;
    }

    public static T Load<T>(string key, string filePath, ES3Settings settings)
    {
        JObject file = ReadFile(filePath) ?? throw new FileNotFoundException("File \"" + filePath + "\" could not be found.");
        if (!file.TryGetValue(key, out JToken token))
        {
            throw new KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + filePath + "\".");
        }
        object value = ES3TypeMgr.Read(token, typeof(T), null);
        return value == null ? default : (T)value;
    }

    public static bool KeyExists(string key, string filePath, ES3Settings settings = null)
    {
        return ReadFile(filePath)?.ContainsKey(key) == true;
    }

    public static bool FileExists(string filePath, ES3Settings settings)
    {
        return File.Exists(FullPath(filePath));
    }

    public static void DeleteFile(string filePath, ES3Settings settings)
    {
        if (FileExists(filePath, settings))
        {
            File.Delete(FullPath(filePath));
        }
    }

    public static void DeleteKey(string key, string filePath, ES3Settings settings)
    {
        JObject file = ReadFile(filePath);
        if (file != null && file.Remove(key))
        {
            WriteFile(filePath, file, settings);
        }
    }

    static string FullPath(string filePath)
    {
        return Path.Combine(Application.persistentDataPath, filePath);
    }

    static JObject ReadFile(string filePath)
    {
        string full = FullPath(filePath);
        if (!File.Exists(full))
        {
            return null;
        }
        // Strings stay strings: no date guessing on load.
        using var reader = new JsonTextReader(new StringReader(File.ReadAllText(full))) { DateParseHandling = DateParseHandling.None };
        return JObject.Load(reader);
    }

    static void WriteFile(string filePath, JObject file, ES3Settings settings)
    {
        string full = FullPath(filePath);
        Directory.CreateDirectory(Path.GetDirectoryName(full));
        File.WriteAllText(full, file.ToString(settings?.prettyPrint == false ? Formatting.None : Formatting.Indented));
    }
}

public class ES3Settings
{
    public ES3.Location location = ES3.Location.File;
    public bool prettyPrint = true;
    public int bufferSize = 2048;
}

public class ES3SerializableAttribute : Attribute
{
}

public class ES3NonSerializableAttribute : Attribute
{
}

/// <summary>
/// Host hook, not an Easy Save type. UnityEngine.Object values with no ES3Type of their own (assets) are
/// saved by name; loading asks Resolve(type, name) for the object. Unset or null: the field loads as null.
/// </summary>
public static class ES3References
{
    public static Func<Type, string, UnityEngine.Object> Resolve;
}
