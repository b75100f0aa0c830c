/*
 * UI tests for the card unlock scene and the ad and HMS demo scene, run through the Play harness.
 * The card test sets or clears saved keys, then reloads the scene and reads which cover objects
 * are shown. The ad tests click the demo buttons in sequence and search the returned log for the
 * SDK calls and callbacks each button should cause. The HMS test reads the tip and result texts
 * after each listener button.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CardsAdsTests
{
    /// <summary>
    /// Reads the Text component of the named object, so the object must carry one.
    /// </summary>
    static string Text(string name)
    {
        return Host.Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// Uses activeSelf, so a cover counts as shown by its own flag even while a parent is hidden.
    /// </summary>
    static bool Active(string name)
    {
        return Host.Find(name).activeSelf;
    }

    // Covers follow the saved keys; an unlock ad uncovers and saves its card; S and X show at the next start.
    [Fact]
    public void CardsUnlockByRewardVideoAndKeys()
    {
        Play.Start("Cards");
        // The key is set after the first start, so the scene is loaded again to make the covers
        // read it.
        PlayerPrefs.SetInt("Isimage_jia", 1);
        Play.Do("scene Cards", "wait 0.1");
        Assert.False(Active("Zhe01"));
        Assert.True(Active("Zhe03"));
        string log = Play.Do("click ButtonLian", "wait 0.1");
        Assert.Contains("ShowAD()", log);
        Assert.False(Active("Zhe03"));
        Assert.Equal(1, PlayerPrefs.GetInt("Isimage_LDL"));
        PlayAD flags = Host.Find("PlayAD").GetComponent<PlayAD>();
        Assert.False(flags.Lingqu_Bool || flags.DaTi_Bool);
        // Key S leaves the current view as it is; its effect shows only after the reload below,
        // when the covers Zhe01 and Zhe03 are back.
        Play.Do("key S");
        Assert.False(Active("Zhe03"));
        Play.Do("scene Cards", "wait 0.1");
        Assert.True(Active("Zhe01") && Active("Zhe03"));
        Play.Do("key X", "scene Cards", "wait 0.1");
        Assert.False(Active("Zhe01") || Active("Zhe08"));
    }

    // Each demo's load and show or close reaches the SDK and the phone view; a show before its load waits.
    [Fact]
    public void AdDemosLoadShowAndClose()
    {
        Play.Start("Ads");
        // The first ShowVideoAd comes before LoadVideoAd, so the log must hold the SDK's
        // wait-for-load message.
        string log = Play.Do("wait 0.1", "click ShowVideoAd",
            "click LoadAndShowBanner", "wait 0.1", "click CloseBannerAdView", "wait 0.1",
            "click LoadNoVideoAd", "wait 0.1", "click ShowNoVideoAd", "wait 0.1",
            "click LoadVideoAd", "wait 0.1", "click ShowVideoAd", "wait 0.1",
            "click LoadFullScreenVideoAd", "wait 0.1", "click ShowFullScreenVideoAd", "wait 0.1",
            "click LoadAndShowNoVideoAd", "wait 0.1", "click CloseNativeExpressAd", "wait 0.1",
            "click LoadRewardVideoAd", "wait 0.1", "click ShowRewardVideoAd", "wait 0.1",
            "click InitSDK", "click ShowToast");
        Assert.Contains("GDT_UNITY_LOG: 等待广告加载完成", log);
        Assert.Contains("showAdView(currentActivity, com.qq.e.ads.banner2.UnifiedBannerView)", log);
        Assert.Contains("removeAdView(currentActivity, com.qq.e.ads.banner2.UnifiedBannerView)", log);
        Assert.Contains("UnifiedInterstitialAd(YOUR_INTERSTITIAL_NO_VIDEO_POS_ID) -> OnAdShown", log);
        Assert.Contains("UnifiedInterstitialAd(YOUR_INTERSTITIAL_VIDEO_POS_ID).Show()", log);
        Assert.Contains("UnifiedInterstitialAd(YOUR_INTERSTITIAL_VIDEO_POS_ID).ShowFullScreenAd()", log);
        Assert.Contains("showAdView(currentActivity, com.qq.e.ads.nativ.NativeExpressADView)", log);
        Assert.Contains("removeAdView(currentActivity, com.qq.e.ads.nativ.NativeExpressADView)", log);
        Assert.Contains("RewardVideoAd(YOUR_REWARD_VIDEO_POS_ID) -> OnRewarded", log);
        Assert.Contains("[gdt] GDTSDKManager.Init(YOUR_APP_ID)", log);
        Assert.Contains("showToast(\"This is a Toast\"", log);
        // No step in the whole sequence may log OnError.
        Assert.DoesNotContain("OnError", log);
        // Each interstitial keeps its own loaded state: a load of another kind does not hold back a loaded one.
        Intersititial inter = Play.Get<Intersititial>("Intersititial");
        // Capture collects only the log written inside the lambda, so this assert sees just these
        // two calls.
        log = Play.Capture(() => { inter.LoadNoVideoAd(); inter.ShowVideoAd(); });
        Assert.Contains("UnifiedInterstitialAd(YOUR_INTERSTITIAL_VIDEO_POS_ID).Show()", log);
    }

    // Without a preloaded ad a load is asked for; Init preloads; a shown ad rewards and is loaded again.
    [Fact]
    public void HuaweiRewardAdsPreloadShowAndReload()
    {
        Play.Start("Ads");
        // Before Init nothing is preloaded, so this click only asks for a load, and the reward
        // count stays 0.
        string log = Play.Do("wait 0.1", "click ShowRewardAD1", "wait 0.1");
        Assert.Contains("RewardAd(YOUR_REWARD_AD_ID_1).loadAd()", log);
        Assert.DoesNotContain(".show()", log);
        Assert.Equal("rewards: 0", Text("Rewards"));
        log = Play.Do("click Init", "wait 0.1");
        Assert.Contains("RewardAd(YOUR_REWARD_AD_ID_2).loadAd()", log);
        log = Play.Do("click ShowRewardAD1", "wait 0.1");
        Assert.Contains("RewardAd(YOUR_REWARD_AD_ID_1).show()", log);
        Assert.Contains("RewardAd(YOUR_REWARD_AD_ID_1) -> onRewardedLoaded", log);
        // This second show makes the count 2, because the click before Init gave no reward.
        Play.Do("click ShowRewardAD1", "wait 0.1");
        Assert.Equal("rewards: 2", Text("Rewards"));
        Assert.False(Active("GameUI/Loading") || Active("ARUI/Loading"));
        // log was last set by the show before the two-click step, so this checks that show's
        // output.
        Assert.DoesNotContain("Object reference", log);
    }

    // Each HMS listener shows its status through TestTip and hands its result on when given a callback.
    [Fact]
    public void HmsListenersShowStatusAndHandOnResults()
    {
        Play.Start("Ads");
        Play.Do("wait 0.1", "click LocationSuccess");
        Assert.Equal("OnSuccessListener onSuccess", Text("TestTip/Text"));
        Assert.Equal("location android.location.Location", Text("Result"));
        Play.Do("click LocationFailure");
        Assert.Equal("OnFailureListener onFailure", Text("TestTip/Text"));
        Assert.Equal("failure location off", Text("Result"));
        // Without a callback only the tip changes; Result keeps the failure text from the step
        // before.
        Play.Do("click LocationSuccessNoCb");
        Assert.Equal("OnSuccessListener onSuccess", Text("TestTip/Text"));
        Assert.Equal("failure location off", Text("Result"));
        Play.Do("click CompleteSuccess");
        Assert.Equal("OnCompleteListener success", Text("TestTip/Text"));
        Play.Do("click CompleteFail");
        Assert.StartsWith("OnCompleteListener fail", Text("TestTip/Text"));
        Play.Do("click ClistenerSuccess");
        Assert.Equal("success", Text("TestTip/Text"));
        Play.Do("click ClistenerFail");
        Assert.StartsWith("fail", Text("TestTip/Text"));
    }
}
