/*
 * Loads and shows a GDT rewarded video ad. LoadRewardVideoAd clears the loaded flag and starts a
 * fresh request, muted when volumeOn is false. The listener sets the flag in OnAdLoaded, and
 * ShowRewardVideoAd does nothing until that has happened.
 */
using UnityEngine;
using Tencent.GDT;
using ToastPlugin;

public class RewardVideo : MonoBehaviour
{
    /// <summary>
    /// Static so that the nested listener, which holds no reference to this component, can set it;
    /// every RewardVideo instance shares this flag.
    /// </summary>
    private static bool isLoaded = false;

    private bool volumeOn = true;
    
    private RewardVideoAd rewardVideoAd;

    public void LoadRewardVideoAd() {
        isLoaded = false;
        rewardVideoAd = new RewardVideoAd(Constants.rewardVideoPosId);
        rewardVideoAd.SetListener(new ExampleRewardVideoADListener());
        rewardVideoAd.SetVideoMuted(!volumeOn);
        rewardVideoAd.LoadAd();
    }

    public void ShowRewardVideoAd()
    {
        // Skipped when no load was started or the latest load has not reported success yet.
        if (rewardVideoAd == null || !isLoaded)
        {
            return;
        }
        rewardVideoAd.ShowAD();
    }

    #region demo
    private sealed class ExampleRewardVideoADListener : IRewardVideoAdListener
    {
        public void OnAdLoaded()
        {
            isLoaded = true;
        }

        public void OnVideoCached()
        {
        }

        public void OnAdShown()
        {
        }
        
        public void OnAdExposured()
        {
        }
        
        public void OnRewarded()
        {
        }

        public void OnAdClicked()
        {

            ToastHelper.ShowToast("OnAdClicked");
        }

        public void OnVideoCompleted()
        {

            ToastHelper.ShowToast("OnVideoCompleted");
        }

        public void OnAdClosed()
        {
            ToastHelper.ShowToast("OnAdClosed");
        }
        public void OnError(Tencent.GDT.AdError error)
        {
            var msg = error.GetErrorMsg();
            ToastHelper.ShowToast("OnError" + msg);
        }
    }
    #endregion
}
