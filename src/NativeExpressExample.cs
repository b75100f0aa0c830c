/*
 * Requests template native ads from the GDT SDK and shows one on Android, reporting the SDK's
 * callbacks as toasts, most of them also written to the Unity log. Both load methods build a
 * NativeExpressAd for their placement at full-width, auto-height size, store it, and attach a
 * listener that holds this component. When ads arrive, the listener stores the first view in the
 * component's view field, renders it and adds its Android view to the screen. CloseNativeExpressAd
 * later reads that same field to close and remove the view, so it does nothing until a load has
 * delivered an ad.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using ToastPlugin;
using Tencent.GDT;

public class NativeExpressExample : MonoBehaviour
{
    /// <summary>
    /// Bound to native code linked into the app itself; the "__Internal" library name is how Unity
    /// resolves symbols in the player binary, as on iOS.
    /// </summary>
    [DllImport ("__Internal", EntryPoint = "GDT_UnionPlatform_NativeExpressAd_ShowNativeExpressAdView")] private static extern void GDT_UnionPlatform_NativeExpressAd_ShowNativeExpressAdView();
    /// <summary>
    /// Written only by the listener's OnAdLoaded, so it stays null until an ad arrives;
    /// CloseNativeExpressAd does not clear it.
    /// </summary>
    private NativeExpressAdView view;
    /// <summary>
    /// Each load replaces this with the newest request.
    /// </summary>
    public NativeExpressAd nativeExpressAd;

    public void LoadAndShowNoVideoAd()
    {
        // The placement id comes from Constants; this request uses the non-video placement.
        NativeExpressAd request = new NativeExpressAd(Constants.nativeExpressPosId, GetAdSize());
        this.nativeExpressAd = request;
        // The listener gets this component so that OnAdLoaded can store the returned view in its
        // private field.
        request.SetListener(new ExampleNativeExpressAdListener(this));
        // LoadAd(1):返回一条模版广告 LoadAd(2)，返回两条模版广告  LoadAd(3)返回三条模版广告
        request.LoadAd(1);
    }

    public void LoadAndShowVideoAd()
    {
        // Same flow as LoadAndShowNoVideoAd with the video placement id, whose playback events
        // arrive through the listener's OnVideo callbacks.
        NativeExpressAd request = new NativeExpressAd(Constants.nativeExpressVideoPosId, GetAdSize());
        this.nativeExpressAd = request;
        request.SetListener(new ExampleNativeExpressAdListener(this));
        // LoadAd(1):返回一条模版广告 LoadAd(2)，返回两条模版广告  LoadAd(3)返回三条模版广告
        request.LoadAd(1);
    }

    public void CloseNativeExpressAd() {
        if (view == null) {
            return;
        }
        // Closes the ad in the SDK first, then detaches its Android native view through the demo
        // helper.
        view.CloseAd ();
        AndroidDemoUtils.RemoveAdView (view.GetAndroidNativeView ());
    }

    private AdSize GetAdSize()
    {
        // Uses the SDK's full-width and automatic-height markers instead of fixed dimensions,
        // leaving the layout to the SDK.
        return new AdSize(AdSize.FULL_WIDTH, AdSize.AUTO_HEIGHT);
    }

    /// <summary>
    /// Receives every ad event from the SDK; each handler shows a toast and, except
    /// OnAdViewRenderSuccess, logs the same text under Constants.tagForLog.
    /// </summary>
    private class ExampleNativeExpressAdListener : INativeExpressAdListener
    {
        private NativeExpressExample example;
        public ExampleNativeExpressAdListener(NativeExpressExample example)
        {
            this.example = example;
        }
        public void OnAdLoaded(List<NativeExpressAdView> adList)
        {
            // An empty result counts as "no ad": nothing is stored or shown, and any earlier view
            // stays in the field.
            if (adList.Count == 0)
            {
                string error = "no ad";
                ToastHelper.ShowToast(error);
                Debug.unityLogger.Log(Constants.tagForLog, error);
                return;
            }
            // Only the first view is used, even if LoadAd asked for more than one.
            NativeExpressAdView view = adList[0];
            example.view = view;
            // Rendering is requested before the view is shown; its outcome comes back through
            // OnAdViewRenderSuccess or OnAdViewRenderFailed.
            view.Render();
            AndroidDemoUtils.ShowView (view.GetAndroidNativeView ());

            string msg = "OnAdLoaded";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);

            
        }

        /**
         * 广告加载失败回调
         */
        public void OnError(AdError error)
        {
            // The SDK message is appended directly after "OnError" with no separator.
            string msg = "OnError" + error.GetErrorMsg() ;
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
         * 广告渲染成功回调
         */
        public void OnAdViewRenderSuccess(NativeExpressAdView adView)
        {
            // This is the only handler that shows a toast without writing to the log.
            ToastHelper.ShowToast("OnAdViewRenderSuccess");
        }
        /**
         * 广告渲染失败回调
         */
        public void OnAdViewRenderFailed(NativeExpressAdView adView) {
            string msg = "OnAdViewRenderFailed";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
         * 广告曝光回调
         */
        public void OnAdExposured(NativeExpressAdView adView)
        {
            string msg = "OnAdExposured";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
         * 广告点击回调  
         */
        public void OnAdClicked(NativeExpressAdView adView)
        {
            string msg = "OnAdClicked";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        #region no boodhomg
        /**
         * 广告离开应用回调 
         */
        public void OnAdLeaveApp(NativeExpressAdView adView)
        {
            string msg = "OnAdLeaveApp";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
         * 广告关闭回调 
         */
        public void OnAdClosed(NativeExpressAdView adView)
        {
            string msg = "OnAdClosed";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
         * 广告详情页唤起以后回调
         */
        public void OnDetailPageShown(NativeExpressAdView adView)
        {
            string msg = "OnDetailPageShown";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
         * 广告详情页关闭以后回调
         */
        public void OnDetailPageClosed(NativeExpressAdView adView)
        {
            string msg = "OnDetailPageClosed";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
         * 小视频广告详情页唤起以后回调
         */
        public void OnVideoDetailPageShown(NativeExpressAdView adView)
        {
            string msg = "OnVideoDetailPageShown";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
         * 小视频广告详情页关闭以后回调
         */
        public void OnVideoDetailPageClosed(NativeExpressAdView adView)
        {
            string msg = "OnVideoDetailPageClosed";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
        * 视频广告素材初始化完成
        */
        public void OnVideoInit(NativeExpressAdView adView)
        {
            string msg = "OnVideoInit";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        #endregion
        /**
         * 视频广告加载中
         */
        public void OnVideoLoading(NativeExpressAdView adView)
        {
            string msg = "OnVideoLoading";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
        * 视频广告播放开始
        */
        public void OnVideoStarted(NativeExpressAdView adView)
        {
            string msg = "OnVideoStarted";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
        * 视频广告播放暂停
        */
        public void OnVideoPaused(NativeExpressAdView adView)
        {
            string msg = "OnVideoPaused";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
        * 视频广告播放完成
        */
        public void OnVideoCompleted(NativeExpressAdView adView)
        {
            string msg = "OnVideoCompleted";
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        /**
        * 视频广告播放出错
        */
        public void OnVideoError(NativeExpressAdView adView, AdError error)
        {
            // As in OnError, the SDK's message is appended straight after the event name.
            string msg = "OnVideoError" + error.GetErrorMsg() ;
            ToastHelper.ShowToast(msg);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }
    }
}
