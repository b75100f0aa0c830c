/*
 * Defines a quiz question record, plus an asset that stores questions in a serialized list and
 * indexes them by Id into a dictionary after each deserialization.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PriroNex
{
    [System.Serializable]
    public class QuestionData
    {
        public int Id;

        public string Title;

        public List<string> Options;

        public List<int> Answer;

        public int DinosaurType;

        public int AID;
    }

    public class QuestionDataSerialize : ScriptableObject, ISerializationCallbackReceiver
    {
        public Dictionary<int, QuestionData> DicQuestionDatas = new Dictionary<int, QuestionData>();

        public List<QuestionData> mQuestionDatas = new List<QuestionData>();

        public QuestionData GetQuestionDataData(int id)
        {
            QuestionData data = null;
            DicQuestionDatas.TryGetValue(id, out data);
            return data;
        }

        /// <summary>
        /// Left empty because Unity writes out the list; changes made only to the dictionary are
        /// not saved.
        /// </summary>
        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            // Cleared first so that a repeated deserialization does not hit duplicate keys left
            // from the previous pass.
            DicQuestionDatas.Clear();
            QuestionData data = null;
            for (int i = 0; i < mQuestionDatas.Count; i++)
            {
                data = mQuestionDatas[i];
                DicQuestionDatas.Add(data.Id, data);
            }
        }
    }
}
