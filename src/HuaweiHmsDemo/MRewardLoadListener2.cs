/*
 * Reports the result of loading one reward ad to callbacks the caller supplies, then hides the
 * loading overlays. On success, the ad and key given at construction are passed back, so the
 * success handler knows which ad finished.
 */
using System;
using HuaweiHms;
using UnityEngine;
using UnityEngine.SceneManagement;
using Cursor = UnityEngine.Cursor;

namespace HuaweiHmsDemo
{
    public class MRewardLoadListener2 : RewardAdLoadListener
    {
        /// <summary>
        /// Kept only so it can be passed back to the success callback.
        /// </summary>
        RewardAd ad;
        private Action<string,RewardAd> loadSuccess;
        private Action loadfail;
        private string key;

        public MRewardLoadListener2(RewardAd _ad,string key,Action<string,RewardAd> loadSuccess,Action loadfail)
        {
            ad = _ad;
            this.key = key;
            this.loadSuccess = loadSuccess;
            this.loadfail = loadfail;
        }

        public override void onRewardAdFailedToLoad(int errorCode)
        {
            Debug.LogError("MRewardLoadListener2 onRewardAdFailedToLoad");
            loadfail?.Invoke();
            // Both outcomes close the loading overlays after the caller's callback has run.
            CloseLoading();
        }

        public override void onRewardedLoaded()
        {
            Debug.LogError("MRewardLoadListener2 onRewardedLoaded");
            loadSuccess?.Invoke(key, ad);
            CloseLoading();
        }

        /// <summary>
        /// Closes the loading overlay of each UI controller in the scene.
        /// </summary>
        static void CloseLoading()
        {
            // Each controller is checked on its own because either singleton may be missing from
            // the current scene; a missing one is skipped.
            if (ARUIController.Instance != null)
            {
                ARUIController.Instance.CloseLoading();
            }
            if (GameUIController.instance != null)
            {
                GameUIController.instance.CloseLoading();
            }
        }
    }
}
