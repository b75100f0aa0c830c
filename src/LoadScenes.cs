/*
 * Runs a loading screen and keeps a cache of rewarded ads. LoadScenes resets the ReturntoLearn
 * preference, starts an Addressables load of Load.nextSceneName with progress on a slider and
 * percent text, and swaps in a random tip every 2.5 seconds. LoadRewardManager is a lazily created
 * singleton kept across scene loads. It preloads rewarded ads for two fixed ids, shows a cached
 * one when asked or requests a load instead, refills the cache after each show and retries failed
 * loads after a delay.
 */
using System.Collections;
using HuaweiHmsDemo;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using System;

public class LoadScenes : MonoBehaviour
{
    const float updateTime = 2.5f;
    /// <summary>
    /// Starts at 0, so the first tip change in Update comes once Time.time reaches 2.5.
    /// </summary>
    float lastUpdatTime;
    public Slider loadingSlider;
    public Text loadingText;
    AsyncOperationHandle mAsyn;
    public float nowProcess = 0.0f;
    public Text loadingTip;
    /// <summary>
    /// Entries are key strings put straight into loadingTip.text, and CharaText is called right
    /// after each change.
    /// </summary>
    string[] tips = new string[]
    {
        "Loading_TIPS_0",      
        "Loading_TIPS_1",     
        "Loading_TIPS_2",      
        "Loading_TIPS_3",      
        "Loading_TIPS_4",      
        "Loading_TIPS_5",
        "Loading_TIPS_6",
        "Loading_TIPS_7"
    };
    // Start is called before the first frame update
    void Start()
    {
        SetTip();
        PlayerPrefs.SetInt("ReturntoLearn", 0);
        loadingSlider.value = 0;
        StartCoroutine(loadAsync());
    }

    private void SetTip()
    {
        // The integer Range excludes its maximum, so r is 0 to 7 for the eight entries, and a tip
        // may repeat.
        int r = UnityEngine.Random.Range(0, tips.Length);
        loadingTip.text = tips[r];
        LanguageChangeText.instance.CharaText();
    }

    // Update is called once per frame
    void Update()
    {
        if ((Time.time - lastUpdatTime) >= updateTime)
        {
            lastUpdatTime = Time.time;
            SetTip();
        }
    }
    IEnumerator loadAsync()
    {
        mAsyn = Addressables.LoadSceneAsync(Load.nextSceneName);
        while (!mAsyn.IsDone)
        {
            // PercentComplete runs from 0 to 1; "P1" shows 0.456 as 45.6 with a percent sign in
            // the current culture's format.
            loadingSlider.value = mAsyn.PercentComplete;
            loadingText.text = loadingSlider.value.ToString("P1");
            Debug.LogError(mAsyn.PercentComplete);
            yield return null;
        }
        yield return mAsyn ;
    }
}
public class LoadRewardManager : MonoBehaviour
{
    static LoadRewardManager instance;
    /// <summary>
    /// Creates a GameObject with this component on first use; its Awake then keeps it across scene
    /// loads.
    /// </summary>
    public static LoadRewardManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject().AddComponent<LoadRewardManager>();
            }
            return instance;
        }
    }
    private void Awake()
    {
        DontDestroyOnLoad(this);
    }
    public HuaweiHms.RewardAd RewardAd;
    public Action OnReward;

    public void ShowRewardAD(string id, Action onreward)
    {
        if (GameUIController.instance != null)
        {
            GameUIController.instance.ShowLoading();
        }
        if (ARUIController.Instance != null)
        {
            ARUIController.Instance.ShowLoading();
        }
        // Clearing first leaves only the new callback, so an earlier request's callback is
        // dropped.
        OnReward = null;
        OnReward += onreward;

        Debug.LogError("LoadRewardManager:ShowRewardAD");
        if (RewardDic.ContainsKey(id))
        {
            RewardAd = RewardDic[id];
        }
        else
        {
            RewardAd = null;
        }
        // With no cached ad, a load is requested for this id without callbacks, so the result is
        // not cached here.
        if (RewardAd == null)
        {
            Test<AdsTest>.GetInstance().LoadRewardAds(id);
        }
        else
        {
            Debug.LogError("LoadRewardManager:ShowRewardAD show");
            RewardAd.show(new HuaweiHms.Context(), new MRewardAdStatusListener());

            // A cached ad is shown once: it leaves the cache, and a reload is requested for any
            // fixed id now missing.
            RewardAd = null;
            RewardDic.Remove(id);
            UpdateRewardList();
        }
    }

    /// <summary>
    /// Keyed by ad id, holding at most one loaded ad per id.
    /// </summary>
    Dictionary<string, HuaweiHms.RewardAd> RewardDic = new Dictionary<string, HuaweiHms.RewardAd>();
    public void Init()
    {
        UpdateRewardList();
    }
    private void UpdateRewardList()
    {
        // Only ids absent from the cache are requested.
        if (!RewardDic.ContainsKey("YOUR_REWARD_AD_ID_1"))
        {
            Test<AdsTest>.GetInstance().LoadRewardAds("YOUR_REWARD_AD_ID_1", LoadSuccess, LoadFail);
        }
        if (!RewardDic.ContainsKey("YOUR_REWARD_AD_ID_2"))
        {
            Test<AdsTest>.GetInstance().LoadRewardAds("YOUR_REWARD_AD_ID_2", LoadSuccess, LoadFail);
        }
    }

    void LoadSuccess(string key, HuaweiHms.RewardAd reward)
    {
        // The first ad for a key is kept, and later ones for the same key are ignored.
        if (!RewardDic.ContainsKey(key))
        {
            RewardDic.Add(key, reward);
        }
    }
    void LoadFail()
    {
        // The retry runs on this manager, which is kept across scene loads.
        StartCoroutine(UpdateRewardListIE());
    }

    IEnumerator UpdateRewardListIE()
    {
        // 10.0f * 10 gives a 100-second wait in scaled time before retrying.
        yield return new WaitForSeconds(10.0f * 10);
        UpdateRewardList();
    }
}
