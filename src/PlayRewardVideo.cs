/*
 * Runs a rewarded video ad through the GDT SDK, from load to reward. PlayAD only starts a load;
 * the SDK then calls OnAdLoaded, which marks the ad loaded, shows a toast and displays the ad.
 * OnRewarded runs the callback given to the constructor. Showing, closing or an error closes any
 * loading view on the game or AR UI controllers. Unlike the full-screen wrapper, each instance has
 * its own loaded flag.
 */
using UnityEngine;
using Tencent.GDT;

public class PlayRewardVideo :IRewardVideoAdListener
{ 
    private RewardVideoAd rewardVideoAd;
    private bool isLoaded;
    /// <summary>
    /// Nothing changes this field after initialization, so videos always load unmuted.
    /// </summary>
    private bool volumeOn = true;
    System.Action OnReward;
 
    public PlayRewardVideo(System.Action onReward)
    {
        OnReward = onReward;
    }

    public void PlayAD(string key)
    {
         LoadRewardVideoAd(key);
    }

    private void LoadRewardVideoAd(string key)
    { 
        // Reset on each load, so a show request before this ad's OnAdLoaded is refused with a
        // toast.
        isLoaded = false;
        rewardVideoAd = new RewardVideoAd(key);
        rewardVideoAd.SetListener(this);
        rewardVideoAd.SetVideoMuted(!volumeOn);
        rewardVideoAd.LoadAd();
    }

    private void ShowRewardVideoAd()
    {
        if (rewardVideoAd == null || !isLoaded)
        {
            string result = "请先加载广告";
            // The wait text replaces the first text whenever the flag is false.
            if(!isLoaded)
            {
                result = "等待广告加载完成";
            }
            
            ToastPlugin.ToastHelper.ShowToast(result,false);
            Debug.unityLogger.Log(Constants.tagForLog,result);
            return;
        }
        rewardVideoAd.ShowAD();
        
        // The loading view closes as soon as the show is requested, and OnAdShown closes it again
        // later.
        if (GameUIController.instance != null)
            GameUIController.instance.CloseLoading();

        if (ARUIController.Instance != null)
            ARUIController.Instance.CloseLoading();
    }

 
    public void OnAdLoaded()
    {
        isLoaded = true;
        string result = "OnAdLoaded";
        ToastPlugin.ToastHelper.ShowToast(result,false);
        Debug.unityLogger.Log(Constants.tagForLog,result);
        ShowRewardVideoAd();
    }

    public void OnVideoCached()
    {
        var result = "OnVideoCached";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnAdShown()
    {
        var result = "OnAdShown";
        Debug.unityLogger.Log(Constants.tagForLog,result);
        if (GameUIController.instance != null)
            GameUIController.instance.CloseLoading();

        if (ARUIController.Instance != null)
            ARUIController.Instance.CloseLoading();
    }

    public void OnAdExposured()
    {
        var result = "OnAdExposured";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnRewarded()
    {
        var result = "OnRewarded";
        // The caller's reward runs on the SDK's reward event, not when the ad is shown.
        OnReward?.Invoke();
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnAdClicked()
    {
        var result = "OnAdClicked";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnVideoCompleted()
    {
        var result = "OnVideoCompleted";
        Debug.unityLogger.Log(Constants.tagForLog,result);
        
    }

    public void OnAdClosed()
    {
        var result = "OnAdClosed"; 
        if (GameUIController.instance != null)
            GameUIController.instance.CloseLoading();

        if (ARUIController.Instance != null)
            ARUIController.Instance.CloseLoading();
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }
    public void OnError(AdError error)
    {
        var error_msg = error.GetErrorMsg();
        var result = "OnError" + error_msg;
        // Closing and failing both hide the loading view, so the UI does not stay blocked after
        // the ad ends or never appears.
        if (GameUIController.instance != null)
            GameUIController.instance.CloseLoading();

        if (ARUIController.Instance != null)
            ARUIController.Instance.CloseLoading();
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }
}
