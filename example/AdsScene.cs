/*
 * Registers the "Ads" scene, whose builder lays out a canvas of test buttons. Each demo component
 * sits on its own object under the canvas, and its buttons are children of that object. The Huawei
 * reward section keeps a reward count in a closure, and that count feeds a label. The HMS section
 * builds listeners directly and feeds them made-up results, so their callbacks can be exercised
 * without a device request. The location callbacks write into one shared result label.
 */
using System;
using HuaweiHms;
using HuaweiHmsDemo;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The ad demos: a button for each public call of the GDT demo components and of LoadRewardManager, the
// HMS listeners handed their results as HMS hands them, and TestTip's status text. The viewer's and the AR
// screen's UI controllers are here with their loading overlays, which LoadRewardManager shows and
// MRewardLoadListener2 closes on both.
public static class AdsScene
{
    public static void Register()
    {
        // Nothing is created at registration; every object below is made only when this builder
        // runs.
        Engine.RegisterScene("Ads", () =>
        {
            Build.Add<EventSystem>("EventSystem");
            Transform canvas = Build.Obj("Canvas").transform;
            // Both UI controllers get their own hidden "Loading" child through Overlay, so either
            // controller's overlay can be shown and closed.
            GameUIController gameUI = Build.Add<GameUIController>("GameUI", canvas);
            gameUI.Loading = Overlay(gameUI.transform);
            ARUIController arUI = Build.Add<ARUIController>("ARUI", canvas);
            arUI.Loading = Overlay(arUI.transform);
            TestTip tip = Build.Add<TestTip>("TestTip", canvas);
            tip.text = Build.Text("Text", tip.transform);
            // Each button's click is wired straight to the demo method of the same name, so a
            // button's name and its parent identify the call it makes.
            BannerExample banner = Build.Add<BannerExample>("Banner", canvas);
            Build.Button("LoadAndShowBanner", banner.transform, banner.LoadAndShowBanner);
            Build.Button("CloseBannerAdView", banner.transform, banner.CloseBannerAdView);
            Intersititial inter = Build.Add<Intersititial>("Intersititial", canvas);
            Build.Button("LoadNoVideoAd", inter.transform, inter.LoadNoVideoAd);
            Build.Button("ShowNoVideoAd", inter.transform, inter.ShowNoVideoAd);
            Build.Button("LoadVideoAd", inter.transform, inter.LoadVideoAd);
            Build.Button("ShowVideoAd", inter.transform, inter.ShowVideoAd);
            Build.Button("LoadFullScreenVideoAd", inter.transform, inter.LoadFullScreenVideoAd);
            Build.Button("ShowFullScreenVideoAd", inter.transform, inter.ShowFullScreenVideoAd);
            NativeExpressExample native = Build.Add<NativeExpressExample>("NativeExpress", canvas);
            Build.Button("LoadAndShowNoVideoAd", native.transform, native.LoadAndShowNoVideoAd);
            Build.Button("LoadAndShowVideoAd", native.transform, native.LoadAndShowVideoAd);
            Build.Button("CloseNativeExpressAd", native.transform, native.CloseNativeExpressAd);
            RewardVideo reward = Build.Add<RewardVideo>("RewardVideo", canvas);
            Build.Button("LoadRewardVideoAd", reward.transform, reward.LoadRewardVideoAd);
            Build.Button("ShowRewardVideoAd", reward.transform, reward.ShowRewardVideoAd);
            UnionExample union = Build.Add<UnionExample>("Union", canvas);
            Build.Button("InitSDK", union.transform, union.InitSDK);
            ToastExample toast = Build.Add<ToastExample>("Toast", canvas);
            Build.Button("ShowToast", toast.transform, toast.Toast);

            // LoadRewardManager makes itself on first use (Instance), as the game's code reaches it.
            Transform huawei = Build.Obj("HuaweiReward", canvas).transform;
            Text rewards = Build.Text("Rewards", huawei, "rewards: 0");
            // The count is captured by the onReward closure, so one count survives across clicks
            // and is shared by both reward-ad buttons.
            int count = 0;
            // The count is pre-incremented before formatting, so the first reward shows "rewards:
            // 1" and the second "rewards: 2".
            Action onReward = () => rewards.text = "rewards: " + ++count;
            Build.Button("Init", huawei, () => LoadRewardManager.Instance.Init());
            // Both ad buttons pass the same onReward, so the label totals rewards from either ad.
            Build.Button("ShowRewardAD1", huawei, () => LoadRewardManager.Instance.ShowRewardAD("YOUR_REWARD_AD_ID_1", onReward));
            Build.Button("ShowRewardAD2", huawei, () => LoadRewardManager.Instance.ShowRewardAD("YOUR_REWARD_AD_ID_2", onReward));

            // HMS hands a location request's result to its listeners and a task to the complete listeners;
            // the callbacks given to the location listeners write what they got.
            Transform hms = Build.Obj("Hms", canvas).transform;
            Text result = Build.Text("Result", hms);
            // Each success or failure overwrites the same label, so only the latest result stays
            // visible.
            SuccessCb onSuccess = location => result.text = "location " + location;
            FailureCb onFailure = e => result.text = "failure " + e.getMessage();
            Build.Button("LocationSuccess", hms, () => new LocationSuccessListener(onSuccess).onSuccess(new AndroidJavaObject("android.location.Location")));
            // Every location listener also gets a variant built with a null callback, so that path
            // can be driven on its own.
            Build.Button("LocationSuccessNoCb", hms, () => new LocationSuccessListener(null).onSuccess(new AndroidJavaObject("android.location.Location")));
            Build.Button("LocationFailure", hms, () => new LocationFailureListener(onFailure).onFailure(new HuaweiHms.Exception("location off")));
            Build.Button("LocationFailureNoCb", hms, () => new LocationFailureListener(null).onFailure(new HuaweiHms.Exception("location off")));
            // Each complete listener gets one button handing it Task(true) and one handing it
            // Task(false).
            Build.Button("CompleteSuccess", hms, () => new MCompleteListener().onComplete(new Task(true)));
            Build.Button("CompleteFail", hms, () => new MCompleteListener().onComplete(new Task(false)));
            Build.Button("ClistenerSuccess", hms, () => new clistener().onComplete(new Task(true)));
            Build.Button("ClistenerFail", hms, () => new clistener().onComplete(new Task(false)));
        });
    }

    /// <summary>
    /// Returns a child named "Loading" under the owner, made inactive so it starts hidden.
    /// </summary>
    static GameObject Overlay(Transform owner)
    {
        GameObject loading = Build.Obj("Loading", owner);
        loading.SetActive(false);
        return loading;
    }
}
