/*
 * Defines a resource record with an id, a path and a description, plus an asset that keeps these
 * records in a serialized list and indexes them by Id after deserialization.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PriroNex
{
    [System.Serializable]
    public class ResourcePath
    {
        public int Id;

        public string Path;

        public string Des;
    }

    public class ResourcePathSerialize : ScriptableObject, ISerializationCallbackReceiver
    {
        public Dictionary<int, ResourcePath> DicResourcePaths = new Dictionary<int, ResourcePath>();

        public List<ResourcePath> mResourcePaths = new List<ResourcePath>();

        public ResourcePath GetResourcePathData(int id)
        {
            ResourcePath data = null;
            // Returns null for an id with no entry instead of throwing.
            DicResourcePaths.TryGetValue(id, out data);
            return data;
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            DicResourcePaths.Clear();
            ResourcePath data = null;
            for (int i = 0; i < mResourcePaths.Count; i++)
            {
                data = mResourcePaths[i];
                // A null entry or a duplicate Id in the list throws here and stops the rebuild.
                DicResourcePaths.Add(data.Id, data);
            }
        }
    }
}
