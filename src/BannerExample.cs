/*
 * Loads a fixed-size banner ad and attaches its native Android view to the activity through
 * AndroidDemoUtils, detaching it again on close. One banner is held at a time in ad, and a nested
 * listener turns each ad event into a toast and a log entry.
 */
using UnityEngine;
using Tencent.GDT;

public class BannerExample : MonoBehaviour {
  UnifiedBannerAd ad;

  public void LoadAndShowBanner() {
    // Every call creates a new 375x60 banner and replaces ad; a banner shown before is closed and
    // its view removed first.
    if (ad != null) {
      CloseBannerAdView();
    }
    ad = new UnifiedBannerAd(Constants.bannerPosId,new AdSize(375,60));
    ad.SetListener(new ExampleBannerListener());
    ad.LoadAndShowAd();
    // The view comes from the same ad object that was just loaded, so ShowView and RemoveAdView
    // always act on the current banner's view.
    AndroidDemoUtils.ShowView(ad.GetAndroidNativeView());
  }

  /// <summary>
  /// Expects ad to be set by an earlier LoadAndShowBanner; closes the ad, then detaches that same
  /// native view from the activity.
  /// </summary>
  public void CloseBannerAdView() {
    ad.CloseAd();
    AndroidDemoUtils.RemoveAdView(ad.GetAndroidNativeView());
  }

    /// <summary>
    /// Every callback only reports its event name as a short toast and a log line under
    /// Constants.tagForLog; none of them changes the banner or the ad field.
    /// </summary>
    class ExampleBannerListener : IUnifiedBannerAdListener {

    public void OnAdLoaded()
    {
           string log = "OnAdLoaded";
           ToastPlugin.ToastHelper.ShowToast(log,false);
           Debug.unityLogger.Log(Constants.tagForLog,log);
      }

    public void OnError(AdError error)
    {
          // The message is appended with no separator, so an error message "no fill" is logged as
          // "OnErrorno fill".
          string log = "OnError" + error.GetErrorMsg();
          ToastPlugin.ToastHelper.ShowToast(log,false);
          Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdExposured()
    {
        string log = "OnAdExposured";
        ToastPlugin.ToastHelper.ShowToast(log,false);
        Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdClicked()
    {
        string log = "OnAdClicked";
        ToastPlugin.ToastHelper.ShowToast(log,false);
        Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdLeaveApp()
    {
        string log = "OnAdLeaveApp";
        ToastPlugin.ToastHelper.ShowToast(log,false);
        Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnAdClosed()
    {
            string log = "OnAdClosed";
            ToastPlugin.ToastHelper.ShowToast(log,false);
            Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnDetailPageShown()
    {
        string log = "OnDetailPageShown";
        ToastPlugin.ToastHelper.ShowToast(log,false);
        Debug.unityLogger.Log(Constants.tagForLog,log);
    }

    public void OnDetailPageClosed()
    {
        string log = "OnDetailPageClosed";
        ToastPlugin.ToastHelper.ShowToast(log,false);
        Debug.unityLogger.Log(Constants.tagForLog,log);
    }
  }
}
