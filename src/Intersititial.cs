/*
 * Loads and shows three kinds of interstitial ad: a plain one, a video one and a full-screen video
 * one, each with its own position id from Constants. Each Load method builds a fresh ad and a
 * fresh listener, so loading again discards the previous pair and starts with its loaded flag
 * false. The matching Show method checks that pair and displays the ad only once its listener has
 * seen OnAdLoaded; otherwise it shows a toast and writes a log line. The full-screen ad is loaded
 * and shown through its own pair of SDK calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Tencent.GDT;

public class Intersititial : MonoBehaviour {
  /// <summary>
  /// Each ad field stays null until its Load method runs, and the Show methods treat null the same
  /// as a load that has not finished.
  /// </summary>
  UnifiedInterstitialAd noVideoAd;
  UnifiedInterstitialAd videoAd;
  UnifiedInterstitialAd fullScreenVideoAd;
  /// <summary>
  /// Each ad has its own listener, which records whether that ad has loaded.
  /// </summary>
  UnifiedInterstitialAdListener noVideoListener;
  UnifiedInterstitialAdListener videoListener;
  UnifiedInterstitialAdListener fullScreenVideoListener;

  public void LoadNoVideoAd() {
    noVideoListener = new UnifiedInterstitialAdListener();
    noVideoAd = new UnifiedInterstitialAd(Constants.intersititialNoVideoPosId);
    // The listener is attached before LoadAd, so the OnAdLoaded callback for this load reaches the
    // new listener and sets its flag.
    noVideoAd.SetListener(noVideoListener);
    noVideoAd.LoadAd();
  }

  public void ShowNoVideoAd() {
    // The listener test can only run when noVideoAd exists, and LoadNoVideoAd sets the listener in
    // the same call, so the listener is not null there.
    if (noVideoAd == null || noVideoListener.isLoaded == false) {
      String log = "请先加载广告";
      // The waiting message wins whenever this ad has not loaded, even when it was never created.
      if(noVideoListener == null || noVideoListener.isLoaded == false) {
        log = "等待广告加载完成";
      }
       ToastPlugin.ToastHelper.ShowToast(log,false);
       Debug.unityLogger.Log(Constants.tagForLog,log);
      return;
    }

      noVideoAd.Show();
  }

  public void LoadVideoAd() {
    videoListener = new UnifiedInterstitialAdListener();
    videoAd = new UnifiedInterstitialAd(Constants.intersititialVideoPosId);
    videoAd.SetListener(videoListener);
    videoAd.LoadAd();
  }

  public void ShowVideoAd() {
    // Same gate as ShowNoVideoAd, applied to the video ad and its listener.
    if (videoAd == null || videoListener.isLoaded == false) {
      String log = "请先加载广告";
      if(videoListener == null || videoListener.isLoaded == false) {
        log = "等待广告加载完成";
      }
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
      return;
    }

    videoAd.Show();
  }

  public void LoadFullScreenVideoAd() {
    fullScreenVideoListener = new UnifiedInterstitialAdListener();
    fullScreenVideoAd = new UnifiedInterstitialAd(Constants.intersititialFullScreenVideoPosId);
    fullScreenVideoAd.SetListener(fullScreenVideoListener);
    // Sound is switched on before loading; the other two ads never call SetVideoMuted.
    fullScreenVideoAd.SetVideoMuted(false);
    // This ad is loaded with LoadFullScreenAd and shown with ShowFullScreenAd, not with the LoadAd
    // and Show calls used by the other two.
    fullScreenVideoAd.LoadFullScreenAd();
  }

  public void ShowFullScreenVideoAd() {
    if (fullScreenVideoAd == null || fullScreenVideoListener.isLoaded == false) {
      String log = "请先加载广告";
      if(fullScreenVideoListener == null || fullScreenVideoListener.isLoaded == false) {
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
  /// until a later load of that ad succeeds.
  /// </summary>
  class UnifiedInterstitialAdListener : IUnifiedInterstitialAdListener {
    /// <summary>
    /// Set only by OnAdLoaded and never cleared, so after one successful load every later Show call
    /// on the same ad object passes the gate again.
    /// </summary>
    public bool isLoaded = false;

    public void OnAdLoaded()      //广告加载成功
    {
      isLoaded = true;
      string log = "OnAdLoaded";
      ToastPlugin.ToastHelper.ShowToast(log,false);
      Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnError(AdError error)  //广告加载失败
    {
      // The message is appended with no separator, so an error message "timeout" is logged as
      // "OnErrortimeout".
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

    /// <summary>
    /// This callback and the video callbacks below only toast and log their name; none of them
    /// touches isLoaded.
    /// </summary>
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
