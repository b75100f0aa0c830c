// Stand-in for the Tencent GDT ad SDK (not the real SDK): every ad fills, plays to the end and rewards.
// Each step is written to standard output ("[gdt] ..."); callbacks are posted through the project's
// UnityDispatcher.PostTask, as the SDK calls back from another thread, so they run on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tencent.GDT
{
    internal static class GdtOut
    {
        internal static void Write(string line)
        {
            Console.WriteLine("[gdt] " + line);
        }

        // Posts one callback; the step is written when it runs.
        internal static void Post(string who, string callback, Action action)
        {
            UnityDispatcher.PostTask(() =>
            {
                Write(who + " -> " + callback);
                action();
            });
        }
    }

    public static class GDTSDKManager
    {
        public static void Init(string appId)
        {
            // Only writes a line, whereas the real GDTSDKManager.Init initializes the SDK with the
            // app id.
            GdtOut.Write("GDTSDKManager.Init(" + appId + ")");
        }
    }

    public class RewardVideoAd
    {
        private readonly string who;
        private IRewardVideoAdListener listener;
        private bool loaded;

        public RewardVideoAd(string posId)
        {
            who = "RewardVideoAd(" + posId + ")";
        }

        public void SetListener(IRewardVideoAdListener listener)
        {
            this.listener = listener;
        }

        public void SetVideoMuted(bool muted)
        {
            // Muting is only logged here, while the real call sets whether the ad's video plays
            // muted.
            GdtOut.Write(who + ".SetVideoMuted(" + (muted ? "true" : "false") + ")");
        }

        public void LoadAd()
        {
            GdtOut.Write(who + ".LoadAd()");
            IRewardVideoAdListener l = listener;
            // Loading always fills here, while the real SDK can report a failed load through
            // OnError.
            GdtOut.Post(who, "OnAdLoaded", () => { loaded = true; l?.OnAdLoaded(); });
            GdtOut.Post(who, "OnVideoCached", () => l?.OnVideoCached());
        }

        public void ShowAD()
        {
            GdtOut.Write(who + ".ShowAD()");
            IRewardVideoAdListener l = listener;
            if (!loaded)
            {
                GdtOut.Post(who, "OnError", () => l?.OnError(new AdError(4014, "ad not loaded")));
                return;
            }
            loaded = false;
            GdtOut.Post(who, "OnAdShown", () => l?.OnAdShown());
            GdtOut.Post(who, "OnAdExposured", () => l?.OnAdExposured());
            GdtOut.Post(who, "OnRewarded", () => l?.OnRewarded());
            GdtOut.Post(who, "OnVideoCompleted", () => l?.OnVideoCompleted());
            GdtOut.Post(who, "OnAdClosed", () => l?.OnAdClosed());
        }

        public int GetECPMLevel()
        {
            // A fixed level of 1 here, while the real SDK reports the eCPM level of the loaded ad.
            return 1;
        }
    }

    public class UnifiedInterstitialAd
    {
        private readonly string who;
        private IUnifiedInterstitialAdListener listener;
        private bool loaded;

        public UnifiedInterstitialAd(string posId)
        {
            who = "UnifiedInterstitialAd(" + posId + ")";
        }

        public void SetListener(IUnifiedInterstitialAdListener listener)
        {
            this.listener = listener;
        }

        public void SetVideoMuted(bool muted)
        {
            GdtOut.Write(who + ".SetVideoMuted(" + (muted ? "true" : "false") + ")");
        }

        public void LoadAd()
        {
            Load("LoadAd");
        }

        public void LoadFullScreenAd()
        {
            Load("LoadFullScreenAd");
        }

        public void Show()
        {
            Display("Show");
        }

        public void ShowFullScreenAd()
        {
            Display("ShowFullScreenAd");
        }

        public int GetECPMLevel()
        {
            // This is also fixed at 1 rather than the level of the loaded ad.
            return 1;
        }

        private void Load(string method)
        {
            GdtOut.Write(who + "." + method + "()");
            IUnifiedInterstitialAdListener l = listener;
            GdtOut.Post(who, "OnAdLoaded", () => { loaded = true; l?.OnAdLoaded(); });
        }

        private void Display(string method)
        {
            GdtOut.Write(who + "." + method + "()");
            IUnifiedInterstitialAdListener l = listener;
            if (!loaded)
            {
                GdtOut.Post(who, "OnError", () => l?.OnError(new AdError(4014, "ad not loaded")));
                return;
            }
            loaded = false;
            GdtOut.Post(who, "OnAdShown", () => l?.OnAdShown());
            GdtOut.Post(who, "OnAdExposured", () => l?.OnAdExposured());
            GdtOut.Post(who, "OnVideoCompleted", () => l?.OnVideoCompleted());
            GdtOut.Post(who, "OnAdClosed", () => l?.OnAdClosed());
        }
    }

    public class UnifiedBannerAd
    {
        private readonly string who;
        private readonly AdSize size;
        private readonly AndroidJavaObject view = new AndroidJavaObject("com.qq.e.ads.banner2.UnifiedBannerView");
        private IUnifiedBannerAdListener listener;

        public UnifiedBannerAd(string posId, AdSize adSize)
        {
            who = "UnifiedBannerAd(" + posId + ")";
            size = adSize;
        }

        public void SetListener(IUnifiedBannerAdListener listener)
        {
            this.listener = listener;
        }

        public void LoadAndShowAd()
        {
            // Nothing is displayed here; only the load and exposure callbacks are posted, where
            // the real call puts a banner on screen.
            GdtOut.Write(who + ".LoadAndShowAd() " + size.GetWidth() + "x" + size.GetHeight());
            IUnifiedBannerAdListener l = listener;
            GdtOut.Post(who, "OnAdLoaded", () => l?.OnAdLoaded());
            GdtOut.Post(who, "OnAdExposured", () => l?.OnAdExposured());
        }

        public AndroidJavaObject GetAndroidNativeView()
        {
            return view;
        }

        public void CloseAd()
        {
            GdtOut.Write(who + ".CloseAd()");
            IUnifiedBannerAdListener l = listener;
            GdtOut.Post(who, "OnAdClosed", () => l?.OnAdClosed());
        }
    }

    public class NativeExpressAd
    {
        private readonly string who;
        private readonly AdSize size;
        private INativeExpressAdListener listener;

        public NativeExpressAd(string posId, AdSize adSize)
        {
            who = "NativeExpressAd(" + posId + ")";
            size = adSize;
        }

        public void SetListener(INativeExpressAdListener listener)
        {
            this.listener = listener;
        }

        public void LoadAd(int count)
        {
            GdtOut.Write(who + ".LoadAd(" + count + ")");
            INativeExpressAdListener l = listener;
            GdtOut.Post(who, "OnAdLoaded", () =>
            {
                List<NativeExpressAdView> views = new List<NativeExpressAdView>();
                for (int i = 0; i < count; i++)
                {
                    views.Add(new NativeExpressAdView(who + ".view" + i, l));
                }
                l?.OnAdLoaded(views);
            });
        }
    }

    public class NativeExpressAdView
    {
        private readonly string who;
        private readonly INativeExpressAdListener listener;
        private readonly AndroidJavaObject view = new AndroidJavaObject("com.qq.e.ads.nativ.NativeExpressADView");

        internal NativeExpressAdView(string who, INativeExpressAdListener listener)
        {
            this.who = who;
            this.listener = listener;
        }

        public void Render()
        {
            GdtOut.Write(who + ".Render()");
            GdtOut.Post(who, "OnAdViewRenderSuccess", () => listener?.OnAdViewRenderSuccess(this));
        }

        public AndroidJavaObject GetAndroidNativeView()
        {
            return view;
        }

        public void CloseAd()
        {
            GdtOut.Write(who + ".CloseAd()");
            GdtOut.Post(who, "OnAdClosed", () => listener?.OnAdClosed(this));
        }
    }
}
