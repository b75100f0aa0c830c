/*
 * Defines a part record with an id and a name, plus an asset that keeps parts in a serialized list
 * and fills an Id-keyed dictionary from it after deserialization for lookup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PriroNex
{
    [System.Serializable]
    public class DinosaurPartsData
    {
        public int Id;

        public string Name;
    }

    public class DinosaurPartsDataSerialize : ScriptableObject, ISerializationCallbackReceiver
    {
        /// <summary>
        /// Unity does not serialize Dictionary fields, so this is rebuilt from the list and stays
        /// empty until OnAfterDeserialize runs.
        /// </summary>
        public Dictionary<int, DinosaurPartsData> DicDinosaurPartsDatas = new Dictionary<int, DinosaurPartsData>();

        public List<DinosaurPartsData> mDinosaurPartsDatas = new List<DinosaurPartsData>();

        public DinosaurPartsData GetDinosaurPartsDataData(int id)
        {
            DinosaurPartsData data = null;
            DicDinosaurPartsDatas.TryGetValue(id, out data);
            return data;
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            DicDinosaurPartsDatas.Clear();
            DinosaurPartsData data = null;
            for (int i = 0; i < mDinosaurPartsDatas.Count; i++)
            {
                data = mDinosaurPartsDatas[i];
                DicDinosaurPartsDatas.Add(data.Id, data);
            }
        }
    }
}
