/*
 * Keeps a list of audio entries that Unity serializes for editing and rebuilds a lookup dictionary
 * keyed by Id after each deserialize, for GetAudioData to use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PriroNex
{
    [System.Serializable]
    public class Audio
    {
        public int Id;

        public string Name;

        public int ResourecID;
    }

    public class AudioSerialize : ScriptableObject, ISerializationCallbackReceiver
    {
        //用作使用序列化数组的属性
        //可供编辑器序列化保存的成员变量（数组）
        public List<Audio> mAudios = new List<Audio>();
        //实际使用时的字典
        public Dictionary<int, Audio> DicAudios = new Dictionary<int, Audio>();

        public Audio GetAudioData(int id)
        {
            Audio obj = null;
            // Returns null for an unknown id, because TryGetValue leaves obj at its default.
            DicAudios.TryGetValue(id, out obj);
            return obj;
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            //从编辑器也数值将数据保存到序列化的list中
            DicAudios.Clear();
            Audio obj = null;
            for (int i = 0; i < mAudios.Count; ++i)
            {
                obj = mAudios[i];
                // Dictionary.Add throws on a repeated key, so every entry in mAudios needs a
                // distinct Id.
                DicAudios.Add(obj.Id, obj);
            }
        }
    }
}
