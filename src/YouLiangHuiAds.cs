/*
 * Implements IAds with the GDT SDK: each play call builds a new ad wrapper whose reward callback
 * broadcasts OnRewarded with the ad id.
 */
using UnityEngine;
using Tencent;
using Tencent.GDT;

public class YouLiangHuiAds : IAds
{
    /// <summary>
    /// Left empty, since each play call loads its own ad.
    /// </summary>
    public void LoadRewardAds(string key)
    {
    }

    public void PlayRewardAds(string key)
    {
        PlayRewardVideo playRewardVideo = new PlayRewardVideo(()=> {
            EventManager.Broadcast(EventType.OnRewarded,key);
        });
        playRewardVideo.PlayAD(key);
    }

    public void PlayAds(string id)
    {
        FullScreenVideo fullScreenVideo = new FullScreenVideo(() => { EventManager.Broadcast(EventType.OnRewarded, id); });
        fullScreenVideo.LoadFullScreenVideoAd(id);
    }

    public void Init()
    {
        GDTSDKManager.Init(Constants.appid);

    }
}
