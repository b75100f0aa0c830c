/*
 * Defines a record with an id, a name and a ResourecID, plus an asset that indexes a serialized
 * list of these records by Id after each deserialization.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PriroNex
{
    [System.Serializable]
    public class Sheet1
    {
        public int Id;

        public string Name;

        public int ResourecID;
    }

    public class Sheet1Serialize : ScriptableObject, ISerializationCallbackReceiver
    {
        public Dictionary<int, Sheet1> DicSheet1s = new Dictionary<int, Sheet1>();

        public List<Sheet1> mSheet1s = new List<Sheet1>();

        public Sheet1 GetSheet1Data(int id)
        {
            Sheet1 data = null;
            DicSheet1s.TryGetValue(id, out data);
            return data;
        }

        public void OnBeforeSerialize()
        {
        }

        /// <summary>
        /// Unity calls this after it loads the list, and this rebuild is what lets GetSheet1Data
        /// return entries.
        /// </summary>
        public void OnAfterDeserialize()
        {
            DicSheet1s.Clear();
            Sheet1 data = null;
            for (int i = 0; i < mSheet1s.Count; i++)
            {
                data = mSheet1s[i];
                DicSheet1s.Add(data.Id, data);
            }
        }
    }
}
