/*
 * Keeps dinosaur records in a serialized list and rebuilds an Id-keyed dictionary from that list
 * after each deserialization; lookups by id go through the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PriroNex
{
    public class DinosaurDataSerialize : ScriptableObject, ISerializationCallbackReceiver
    {
        public Dictionary<int, DinosaurData> DicDinosaurDatas = new Dictionary<int, DinosaurData>();

        public List<DinosaurData> mDinosaurDatas = new List<DinosaurData>();

        public DinosaurData GetDinosaurDataData(int id)
        {
            DinosaurData data = null;
            // For an id with no entry, data stays null, so the caller gets null.
            DicDinosaurDatas.TryGetValue(id, out data);
            return data;
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            DicDinosaurDatas.Clear();
            DinosaurData data = null;
            for (int i = 0; i < mDinosaurDatas.Count; i++)
            {
                data = mDinosaurDatas[i];
                // Add throws on a repeated Id, so every record in the list needs a distinct Id.
                DicDinosaurDatas.Add(data.Id, data);
            }
        }
    }
}
