// Stand-in for the Tencent GDT SDK's listener interfaces (not the real SDK): exactly the callbacks that all
// their implementers in src/ share.
using System.Collections.Generic;

namespace Tencent.GDT
{
    public interface IRewardVideoAdListener
    {
        void OnAdLoaded();
        void OnVideoCached();
        void OnAdShown();
        void OnAdExposured();
        void OnRewarded();
        void OnAdClicked();
        void OnVideoCompleted();
        void OnAdClosed();
        void OnError(AdError error);
    }

    public interface IUnifiedInterstitialAdListener
    {
        void OnAdLoaded();
        void OnError(AdError error);
        void OnAdShown();
        void OnAdExposured();
        void OnAdClicked();
        void OnAdLeaveApp();
        void OnAdClosed();
        void OnVideoInit();
        void OnVideoLoading();
        void OnVideoStarted();
        void OnVideoPaused();
        void OnVideoCompleted();
        void OnVideoError();
        void OnVideoDetailPageShown();
        void OnVideoDetailPageClosed();
    }

    public interface IUnifiedBannerAdListener
    {
        void OnAdLoaded();
        void OnError(AdError error);
        void OnAdExposured();
        void OnAdClicked();
        void OnAdLeaveApp();
        void OnAdClosed();
        void OnDetailPageShown();
        void OnDetailPageClosed();
    }

    public interface INativeExpressAdListener
    {
        void OnAdLoaded(List<NativeExpressAdView> adList);
        void OnError(AdError error);
        void OnAdViewRenderSuccess(NativeExpressAdView adView);
        void OnAdViewRenderFailed(NativeExpressAdView adView);
        void OnAdExposured(NativeExpressAdView adView);
        void OnAdClicked(NativeExpressAdView adView);
        void OnAdLeaveApp(NativeExpressAdView adView);
        void OnAdClosed(NativeExpressAdView adView);
        void OnDetailPageShown(NativeExpressAdView adView);
        void OnDetailPageClosed(NativeExpressAdView adView);
        void OnVideoDetailPageShown(NativeExpressAdView adView);
        void OnVideoDetailPageClosed(NativeExpressAdView adView);
        void OnVideoInit(NativeExpressAdView adView);
        void OnVideoLoading(NativeExpressAdView adView);
        void OnVideoStarted(NativeExpressAdView adView);
        void OnVideoPaused(NativeExpressAdView adView);
        void OnVideoCompleted(NativeExpressAdView adView);
        void OnVideoError(NativeExpressAdView adView, AdError error);
    }
}
