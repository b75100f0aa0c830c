/*
 * Holds the ad unit IDs and a lazily created AdsManager singleton that sends every init, load and
 * play request on to one IAds object. Callers get the manager through Instance and call Init
 * before loading or playing.
 */
using UnityEngine;


public class AdsIDS
{
    public const string UnlockRewardID = "YOUR_UNLOCK_REWARD_AD_ID";//解锁激励
    public const string SweepstakesID = "YOUR_SWEEPSTAKES_AD_ID";//抽奖激励
    public const string AnswerID = "YOUR_ANSWER_AD_ID";//答题成功奖励
}

public class AdsManager
{
    /// <summary>
    /// Every request goes through this one IAds object, and the concrete class is fixed when the
    /// manager is built.
    /// </summary>
    private IAds CurAds = new YouLiangHuiAds();
    private static AdsManager instance;
    public static AdsManager Instance
    {
        get
        {
            // The manager is built on the first read of Instance and reused after that.
            if (instance == null)
            {
                instance = new AdsManager();
            }
            return instance;
        }

    }

    /// <summary>
    /// 加载激励广告视频
    /// </summary>
    /// <param name="key">广告ID</param>
    public void LoadRewardAds(string key)
    {
        Debug.Log("LoadRewardAds:" + key);
        CurAds.LoadRewardAds(key);
    }

    /// <summary>
    /// 播放激励广告视频
    /// </summary>
    /// <param name="key">广告ID</param>
    public void PlayRewardAds(string key)
    {
        Debug.Log("广告-->01");
        CurAds.PlayRewardAds(key);
    }

    /// <summary>
    /// 播放激励视频(旧的接口，建议改为上面的接口的调用)
    /// </summary>
    public static void PlayAds(string id) {
        // Reads the stored instance field, not Instance, so Instance must have been read at least
        // once before this runs. It hides the loading panel before playback starts.
        ARUIController.Instance.Loading.SetActive(false);
        {
            instance.CurAds.PlayAds(id);
        }

    }

    /// <summary>
    /// 初始化广告视频
    /// </summary>
    public void Init()
    {
        CurAds.Init();
        Debug.Log("初始化：AdsManager");
    }
}
