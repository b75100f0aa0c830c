// Stand-in for Unity's Object.Instantiate (not the real engine): clones a hierarchy and copies component
// fields by reflection, remapping references that point inside the cloned hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static Object Clone(Object original, Transform parent, bool hasParent)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var outer = s_Pending;
            var list = s_Pending = new List<Component>();
            GameObject root;
            try
            {
                var pairs = new List<KeyValuePair<Component, Component>>();
                root = CloneTree(srcGo, map, pairs);
                foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
                root.name = srcGo.name + "(Clone)";
                if (hasParent && parent != null) root.transform.SetParent(parent, false);
            }
            finally { s_Pending = outer; }
            if (outer != null) outer.AddRange(list);
            else WakeAll(list);
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var dst = new GameObject(src.name);
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            foreach (var c in src.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                var d = dst.AddComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)d).m_Enabled = b.m_Enabled;
                map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            for (int i = 0; i < st.childCount; i++)
            {
                var child = CloneTree(st.GetChild(i).gameObject, map, pairs);
                child.transform.SetParent(dt, false);
            }
            return dst;
        }

        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        // Instance fields of the class chain, without CORE's own bookkeeping (Object, Component, Behaviour,
        // MonoBehaviour, ScriptableObject).
        static List<FieldInfo> CopiedFields(Type type)
        {
            if (s_Fields.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            // This takes every instance field, private or public, and ignores [SerializeField] and
            // [NonSerialized]; Unity's Instantiate copies only serialized fields, so a private
            // non-serialized field keeps its initializer value in a Unity clone but is copied
            // here.
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) &&
                 t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral) list.Add(f);
            s_Fields[type] = list;
            return list;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in CopiedFields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is UnityEventBase) return Activator.CreateInstance(v.GetType(), true);
            var type = v.GetType();
            if (v is Array arr && arr.Rank == 1)
            {
                var copy = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v) copy.Add(CopyValue(item, map));
                return copy;
            }
            // Only [Serializable] classes from this assembly are deep-copied here, and one shared
            // instance stays shared in the copy; Unity deep-copies serializable classes from any
            // assembly, gives each reference its own copy, and leaves non-serializable class
            // fields unset rather than sharing them.
            if (type.IsClass && type.Assembly == typeof(Engine).Assembly && !typeof(Delegate).IsAssignableFrom(type) &&
                type.IsDefined(typeof(SerializableAttribute), false))
            {
                if (map.TryGetValue(v, out var done)) return done;
                object copy;
                try { copy = Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(type); }
                map[v] = copy;
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }
    }
}
