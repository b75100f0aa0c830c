/*
 * Unlocks content through rewarded video ads from the Tencent GDT SDK. Start initialises the SDK
 * and gives each Klg_Btn a click handler that records the clicked object's name and starts a load.
 * The SDK then calls back into this listener: OnAdLoaded marks the ad ready and OnVideoCached
 * shows it. OnRewarded uses the recorded name to pick one zhedang unlock method and clears the two
 * PlayAD flags. The other callbacks only toast and log.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Tencent.GDT;

public class KongLongGuAD : MonoBehaviour, IRewardVideoAdListener
{
    /// <summary>
    /// Holds the ad from the latest load; each load replaces it.
    /// </summary>
    private RewardVideoAd rewardVideoAd;

    /// <summary>
    /// Set false at each load and true in OnAdLoaded; ShowRewardVideoAd refuses to show until then.
    /// </summary>
    private bool isLoaded;

    public Button[] Klg_Btn;

    /// <summary>
    /// Name of the last clicked button; OnRewarded matches it against fixed names, so renaming a
    /// button in the scene stops its unlock.
    /// </summary>
    public string namestr;

    public static KongLongGuAD instance;

    /// <summary>
    /// Passed inverted to SetVideoMuted, so true plays ads with sound.
    /// </summary>
    private bool volumeOn = true;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        GDTSDKManager.Init(Constants.appid);
        for(int i = 0;i< Klg_Btn.Length;i++)
        {
            Klg_Btn[i].onClick.AddListener(()=>
            {
                // All buttons share one handler, and the clicked one is told apart by the selected
                // object's name rather than by the loop index.
                namestr = EventSystem.current.currentSelectedGameObject.name;
                Debug.Log(namestr);
                string str = "点击解锁";
                Debug.unityLogger.Log(Constants.tagForLog, str);
                LoadRewardVideoAd();
            });
        }
    }
    public void LoadRewardVideoAd()
    {
        isLoaded = false;
        // The listener is set before LoadAd so every callback for this ad arrives here.
        rewardVideoAd = new RewardVideoAd(Constants.rewardVideoPosId);
        rewardVideoAd.SetListener(this);
        rewardVideoAd.SetVideoMuted(!volumeOn);
        rewardVideoAd.LoadAd();
        string str = "加载激励视频";
        Debug.unityLogger.Log(Constants.tagForLog, str);
    }

    public void ShowRewardVideoAd()
    {
        // Without a loaded ad, this shows a toast and returns; the second message replaces the
        // first whenever isLoaded is false.
        if (rewardVideoAd == null || !isLoaded)
        {
            string str = "请先加载广告";
            if (!isLoaded)
            {
                str = "等待广告加载完成";
            }
        ToastPlugin.ToastHelper.ShowToast(str, false);
            Debug.unityLogger.Log(Constants.tagForLog, str);
            return;
        }
        Debug.unityLogger.Log(Constants.tagForLog, "rewardad ecpmlevel=" +
            rewardVideoAd.GetECPMLevel());
        rewardVideoAd.ShowAD();
    }
    //----------------IRewardVideoAdListener-----//
    public void OnAdLoaded()
    {
        isLoaded = true;
        string str = "OnAdLoaded广告加载成功，可在此回调后进行广告展示";
        ToastPlugin.ToastHelper.ShowToast(str, false);
        Debug.unityLogger.Log(Constants.tagForLog, str);
    }

    public void OnVideoCached()
    {
        string str = "OnVideoCached激励视频数据下载成功回调，已经下载过的视频会直接回调";
        ToastPlugin.ToastHelper.ShowToast(str, false);
        Debug.unityLogger.Log(Constants.tagForLog, str);
        // Showing is driven from the cache callback, so one click leads to playback without a
        // second tap.
        ShowRewardVideoAd();
    }

    public void OnAdShown()
    {
        string str = "OnAdShown激励视频广告页面展示回调";
        ToastPlugin.ToastHelper.ShowToast(str, false);
        Debug.unityLogger. Log(Constants.tagForLog, str);
    }

    public void OnAdExposured()
    {
        string str = "OnAdExposured激励视频广告曝光回调";
        ToastPlugin.ToastHelper.ShowToast(str, false);
        Debug.unityLogger.Log(Constants.tagForLog, str);
    }

    public void OnRewarded()
    {
        string str = "OnRewarded广告播放达到激励条件回调，以此回调作为奖励依据";
        ToastPlugin.ToastHelper.ShowToast(str, false);
        // The names are distinct, so at most one zhedang method runs; an unlisted name grants
        // nothing from zhedang.
        if(namestr == "Buttonjia")
        {
            zhedang.instance.Zhe_DangClickJL();
        }
        if (namestr == "ButtonNiao")
        {
            zhedang.instance.Zhe_DangClickZHLN();
        }
        if (namestr == "ButtonLian")
        {
            zhedang.instance.Zhe_DangClickLDL();
        }
        if (namestr == "ButtonAMJL")
        {
            zhedang.instance.Zhe_DangClickAMJL();
        }
        if (namestr == "Buttoncml")
        {
            zhedang.instance.Zhe_DangClickCML();
        }
        if (namestr == "Buttonrjl")
        {
            zhedang.instance.Zhe_DangClickRJL();
        }
        if (namestr == "Buttoncjl")
        {
            zhedang.instance.Zhe_DangClickCJL();
        } 
        if (namestr == "Buttonztl")
        {
            zhedang.instance.Zhe_DangClickZTL();
        }
        // Both flags are cleared after any reward, whichever button started it.
        if(PlayAD.instance.Lingqu_Bool)
        {
            PlayAD.instance.Lingqu_Bool = false;
        }
        if(PlayAD.instance.DaTi_Bool)
        {
            PlayAD.instance.DaTi_Bool = false;
        }
        Debug.unityLogger.Log(Constants.tagForLog, str);
    }

    public void OnAdClicked()
    {
        string str = "OnAdClicked激励视频广告信息点击回调";
        ToastPlugin.ToastHelper.ShowToast(str, false);
        Debug.unityLogger.Log(Constants.tagForLog, str);
    }

    public void OnVideoCompleted()
    {
        string str = "OnVideoCompleted激励视频广告播放完成回调";
        ToastPlugin.ToastHelper.ShowToast(str, false);
        Debug.unityLogger.Log(Constants.tagForLog, str);
    }

    public void OnAdClosed()
    {
        string str = "OnAdClosed激励视频广告播放页关闭回调";
        ToastPlugin.ToastHelper.ShowToast(str, false);
        Debug.unityLogger.Log(Constants.tagForLog, str);
    }

    public void OnError(AdError error)
    {
        var errorMsg = error.GetErrorMsg();                                      
        string str = "OnError激励视频广告各种错误信息回调" + errorMsg;
        ToastPlugin.ToastHelper.ShowToast(str, false);
        Debug.unityLogger.Log(Constants.tagForLog, str);
    }
}
