/*
 * Parses a JSON array, read from a file or given as a string, with LitJson into a T array, then
 * copies its elements in order into a new List.
 */
using System.IO;
using System.Collections.Generic;
using LitJson;

public static class JsonToObject
{
    public static List<T> JsonToObject_ByJsonFile<T>(string filePath)
    {
        return JsonToObject_ByJsonContent<T>(File.ReadAllText(filePath));
    }

    public static List<T> JsonToObject_ByJsonContent<T>(string conntent)
    {
        T[] rt = JsonMapper.ToObject<T[]>(conntent);

        List<T> list = new List<T>();

        for (int i = 0; i < rt.Length; i++)
        {
            list.Add(rt[i]);
        }

        return list;
    }

}
