using System;
using System.IO;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Helpers for the scene and prefab builders: blank objects with just the components, fields and
// wiring that the scripts use (what the scene files would hold in Unity).
public static class Build
{
    public static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent, typeof(T)).GetComponent<T>();
    }

    // Sets a field, public or [SerializeField] private, as the inspector would.
    public static T Set<T>(this T target, string field, object value)
    {
        Type type = target.GetType();
        FieldInfo info = null;
        for (; info == null && type != null; type = type.BaseType)
        {
            info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        info.SetValue(target, value);
        return target;
    }

    public static Button Button(string name, Transform parent, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    public static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    public static AudioSource Audio(string name, Transform parent, AudioClip clip = null)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        source.clip = clip;
        return source;
    }

    public static GameObject Inactive(string name, Transform parent = null)
    {
        GameObject go = Obj(name, parent);
        go.SetActive(false);
        return go;
    }

    // A data table as the game loads it from the local content (Addressables/<name>.json).
    public static T Table<T>(string name) where T : ISerializationCallbackReceiver
    {
        T table = JsonMapper.ToObject<T>(File.ReadAllText(Path.Combine(Engine.ContentRoot, "Addressables", name + ".json")));
        table.OnAfterDeserialize();
        return table;
    }
}
