/*
 * Declares the callback delegates and TestEvent, a list of named actions. AdsTest registers one of
 * these actions, which loads an HMS reward ad for the id given at registration and hands the
 * result to MRewardLoadListener2.
 */
using System;
using System.Collections.Generic;
using HuaweiHms;
using UnityEngine;

namespace HuaweiHmsDemo
{
    public delegate void SuccessCb(AndroidJavaObject result);

    public delegate void FailureCb(HuaweiHms.Exception exception);

    /// <summary>
    /// The named calls a test registers.
    /// </summary>
    public class TestEvent
    {
        public List<KeyValuePair<string, Action>> Events = new List<KeyValuePair<string, Action>>();

        public void Add(string name, Action action)
        {
            // Duplicate names are kept, and entries stay in the order they were added.
            Events.Add(new KeyValuePair<string, Action>(name, action));
        }
    }

    /// <summary>
    /// Loads HMS reward ads; the load result goes to MRewardLoadListener2.
    /// </summary>
    public class AdsTest : Test<AdsTest>
    {
        public override void RegistEvent(TestEvent registEvent)
        {
            registEvent.Add("LoadRewardAds", () => LoadRewardAds("YOUR_REWARD_AD_ID_1"));
        }

        public void LoadRewardAds(string id)
        {
            // This form passes no callbacks, so MRewardLoadListener2 gets null for both success
            // and failure.
            LoadRewardAds(id, null, null);
        }

        public void LoadRewardAds(string id, Action<string, RewardAd> success, Action fail)
        {
            RewardAd ad = new RewardAd(new Context(), id);
            // Each call makes a new RewardAd and Context, and the listener receives the ad and its
            // id along with the callbacks.
            ad.loadAd(new AdParam.Builder().build(), new MRewardLoadListener2(ad, id, success, fail));
        }
    }
}
