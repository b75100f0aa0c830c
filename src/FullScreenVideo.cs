/*
 * Loads and shows a full-screen interstitial video ad through the GDT SDK and reacts to its
 * callbacks. LoadFullScreenVideoAd creates the ad and registers this object as its listener. The
 * SDK's OnAdLoaded then marks it loaded and shows it at once, so a caller only needs to load.
 * OnAdShown runs the reward callback, while the shown, error and video-error callbacks close any
 * loading view on the game or AR UI controllers; the other callbacks only log.
 */
using UnityEngine;
using Tencent.GDT;

public class FullScreenVideo : IUnifiedInterstitialAdListener
{
    /// <summary>
    /// Static, so every instance shares this flag: a load started on any instance clears it, and
    /// any instance's OnAdLoaded sets it.
    /// </summary>
    private static bool isLoaded; 
    private UnifiedInterstitialAd fullScreenVideoAd;
    /// <summary>
    /// Set by the constructor and invoked with ?., so a null callback is skipped.
    /// </summary>
    System.Action OnReward;

    public FullScreenVideo(System.Action onReward)
    {
        OnReward = onReward;
    }

    public void LoadFullScreenVideoAd(string key)
    {
        // Cleared before the new ad exists, so a show attempt before OnAdLoaded is refused.
        isLoaded = false;
        fullScreenVideoAd = new UnifiedInterstitialAd(key);
        fullScreenVideoAd.SetListener(this); 
        // The video plays with sound on.
        fullScreenVideoAd.SetVideoMuted(false); 
        fullScreenVideoAd.LoadFullScreenAd();
    }

    public void ShowFullScreenVideoAd()
    {
        if (fullScreenVideoAd == null || !isLoaded)
        {
            string result = "请先加载广告";
            // The wait text replaces the first text whenever the flag is false, so the first text
            // appears only when the ad is null while the shared flag is true, such as on a fresh
            // instance after another instance finished loading.
            if(!isLoaded)
            {
                result = "等待广告加载完成";
            }
            ToastPlugin.ToastHelper.ShowToast(result,false);
            Debug.unityLogger.Log(Constants.tagForLog,result);
            return;
        }
        Debug.unityLogger.Log(Constants.tagForLog,"UnifiedInterstitialFullScreenVideoAd ecpmlevel=" + fullScreenVideoAd.GetECPMLevel());

        fullScreenVideoAd.ShowFullScreenAd();
    }


    public void OnAdLoaded()
    {
        isLoaded = true;
        // Every successful load ends in an immediate show.
        ShowFullScreenVideoAd();
    }

    public void OnError(AdError error)
    {
        // Closing both loading views below means a failed load does not leave the UI waiting.
        var error_msg = "OnError" + error.GetErrorMsg();
        Debug.unityLogger.Log(Constants.tagForLog,error_msg);
        if (GameUIController.instance != null)
            GameUIController.instance.CloseLoading();
        if (ARUIController.Instance != null)
            ARUIController.Instance.CloseLoading();
    }

    public void OnAdShown()
    {
        ToastPlugin.ToastHelper.ShowToast("OnAdShown", false);
        // The reward fires when the ad is shown, not when the video completes.
        OnReward?.Invoke();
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

    public void OnAdClicked()
    {
        var result = "OnAdClicked";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnAdLeaveApp()
    {
        var result = "OnAdLeaveApp";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnAdClosed()
    {
        var result = "OnAdClosed";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnVideoCached()
    {
        var result = "OnVideoCached";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }
    //插屏视频相关回调
    public void OnVideoInit()
    {
        
        var result = "OnVideoInit";
        ToastPlugin.ToastHelper.ShowToast(result, false);
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnVideoLoading()
    {
        var result = "OnVideoLoading";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnVideoStarted()
    {
        var result = "OnVideoStarted";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnVideoPaused()
    {
        var result = "OnVideoPaused";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnVideoCompleted()
    {
        var result = "OnVideoCompleted";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnVideoError()
    {
        var result = "OnVideoError";
        Debug.unityLogger.Log(Constants.tagForLog,result);
        if (GameUIController.instance != null)
            GameUIController.instance.CloseLoading();

        if (ARUIController.Instance != null)
            ARUIController.Instance.CloseLoading();
    }

    public void OnVideoDetailPageShown()
    {
        var result = "OnVideoDetailPageShown";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }

    public void OnVideoDetailPageClosed()
    {
        var result = "OnVideoDetailPageClosed";
        Debug.unityLogger.Log(Constants.tagForLog,result);
    }
}
