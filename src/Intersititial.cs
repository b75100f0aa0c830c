using System;
using UnityEngine;
using UnityEngine.UI;
using Tencent.GDT;

/// <summary>
/// Three interstitial kinds. Each Load creates a fresh ad object, and each Show refuses until a
/// load has finished.
/// </summary>
public class Intersititial : MonoBehaviour {
  UnifiedInterstitialAd noVideoAd;
  UnifiedInterstitialAd videoAd;
  UnifiedInterstitialAd fullScreenVideoAd;
  /// <summary>
  /// Static, so all three ads and every instance share it: any Load clears it and any OnAdLoaded
  /// sets it. If LoadNoVideoAd finishes and LoadVideoAd then starts, ShowNoVideoAd reports waiting
  /// until the video ad loads.
  /// </summary>
  private static bool isLoaded = false;

  public void LoadNoVideoAd() {
    isLoaded = false;
    noVideoAd = new UnifiedInterstitialAd(Constants.intersititialNoVideoPosId);
    noVideoAd.SetListener(new UnifiedInterstitialAdListener());
    noVideoAd.LoadAd();
  }

  public void ShowNoVideoAd() {
    if (noVideoAd == null || isLoaded == false) {
      String log = "请先加载广告";
      // The waiting message wins whenever isLoaded is false, even when the ad object was never
      // created.
      if(isLoaded == false) {
        log = "等待广告加载完成";
      }
       ToastPlugin.ToastHelper.ShowToast(log,false);
       Debug.unityLogger.Log(Constants.tagForLog,log);
      return;
    }

      noVideoAd.Show();
  }

  public void LoadVideoAd() {
    isLoaded = false;
    videoAd = new UnifiedInterstitialAd(Constants.intersititialVideoPosId);
    videoAd.SetListener(new UnifiedInterstitialAdListener());
    videoAd.LoadAd();
  }

  public void ShowVideoAd() {
    if (videoAd == null || isLoaded == false) {
      String log = "请先加载广告";
      if(isLoaded == false) {
        log = "等待广告加载完成";
      }
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
      return;
    }

    videoAd.Show();
  }

  public void LoadFullScreenVideoAd() {
    isLoaded = false;
    fullScreenVideoAd = new UnifiedInterstitialAd(Constants.intersititialFullScreenVideoPosId);
    fullScreenVideoAd.SetListener(new UnifiedInterstitialAdListener());
    // Full-screen video plays with sound.
    fullScreenVideoAd.SetVideoMuted(false);
    // Full-screen ads use LoadFullScreenAd and ShowFullScreenAd rather than LoadAd and Show.
    fullScreenVideoAd.LoadFullScreenAd();
  }

  public void ShowFullScreenVideoAd() {
    if (fullScreenVideoAd == null || isLoaded == false) {
      String log = "请先加载广告";
      if(isLoaded == false) {
        log = "等待广告加载完成";
      }
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
      return;
    }

    fullScreenVideoAd.ShowFullScreenAd();
  }

  /// <summary>
  /// Only OnAdLoaded changes state; after OnError isLoaded stays false, so Show keeps refusing
  /// until a later load succeeds.
  /// </summary>
  class UnifiedInterstitialAdListener : IUnifiedInterstitialAdListener {
    public void OnAdLoaded()      //广告加载成功
    {
      isLoaded = true;
      string log = "OnAdLoaded";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnError(AdError error)  //广告加载失败
    {
      string log = "OnError" + error.GetErrorMsg();
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdShown()      //广告弹出
    {
     string log = "OnAdShown";
     ToastPlugin.ToastHelper.ShowToast(log,false);
     Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdExposured()  //原生插屏广告曝光
    {
      string log = "OnAdExposured";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdClicked()    //广告点击
    {
      string log = "OnAdClicked";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdLeaveApp()   //用户点击跳出此App
    {
      string log = "OnAdLeaveApp";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdClosed()     //广告关闭
    {
      string log = "OnAdClosed";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnVideoInit()    //视频初始化
    {
      string log = "OnVideoInit";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

     //视频加载中
    public void OnVideoLoading() {
      string log = "OnVideoLoading";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnVideoStarted()   //视频开始
    {
      string log = "OnVideoStarted";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnVideoPaused()    //视频暂停
    {
      string log = "OnVideoPaused";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnVideoCompleted() //视频完毕
    {
      string log = "OnVideoCompleted";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnVideoError()     //视频播放出错
    {
      string log = "OnVideoError";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnVideoDetailPageShown()    //详情页顯示
    {
      string log = "OnVideoDetailPageShown";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }
    public void OnVideoDetailPageClosed() //详情页關閉
    {
      string log = "OnVideoDetailPageClosed";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }
  }
}
