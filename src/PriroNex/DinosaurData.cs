using System.Collections.Generic;
using UnityEngine;

namespace PriroNex
{
    /// <summary>
    /// Serializable so that Unity can store it in lists and show it in the inspector. The integer
    /// audio fields name Id values in AudioSerialize and are resolved through GetAudioData, which
    /// yields null for an Id it does not hold. An unset integer field defaults to 0, so 0 must
    /// either exist in that table or be handled by the caller.
    /// </summary>
    [System.Serializable]
    public class DinosaurData
    {
        /// <summary>
        /// 地震ID
        /// </summary>
        public int Id;

        /// <summary>
        /// 地震名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 叫声音频ID，见AudioSerialize表中的ID
        /// </summary>
        public int CryID;
        /// <summary>
        /// 生物简介
        /// </summary>
        public string BriefIntroduction;
        /// <summary>
        /// 生物简介音频ID
        /// </summary>
        public int BriefIntroductionAudio;
        /// <summary>
        /// 小知识内容
        /// </summary>
        public string Tip;

        /// <summary>
        /// 小知识音频ID
        /// </summary>
        public int TipAudioID;

        /// <summary>
        /// 饮食习性
        /// </summary>
        public string FeedingHabits;
        /// <summary>
        /// 饮食习性音频ID
        /// </summary>
        public int FeedingHabitsAudioID;
        /// <summary>
        /// 力量代表你什么
        /// </summary>
        public string OverallTip;

        /// <summary>
        /// 力量代表你什么音频ID
        /// </summary>
        public int OverallTipAudioID;

        /// <summary>
        /// 图片
        /// </summary>
        public string Sprite;

        /// <summary>
        /// 解锁图片
        /// </summary>
        public string UnLockSprite;


        /// <summary>
        /// 身体部位
        /// </summary>
        public string BodySprite;

        /// <summary>
        /// 音频ID列表，对应AudioSerialize表中ID
        /// </summary>
        public List<int> Parts;
        /// <summary>
        /// 身体音频描述ID列表，对应AudioSerialize表中ID
        /// </summary>
        public List<int> PartsAudioID;
        /// <summary>
        /// 预制体
        /// </summary>
        public int ResouceID;
        /// <summary>
        /// 动画ID
        /// </summary>
        public int AnimationID;
        /// <summary>
        /// 部件预制体
        /// </summary>
        public int PartsResourceID;
        /// <summary>
        /// 答题预制体
        /// </summary>
        public int DaTiResourceID;
    }
}
