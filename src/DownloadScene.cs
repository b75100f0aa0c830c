/*
 * Loading screen that downloads Addressables dependencies for the "remote" key and logs the
 * download size separately. Each frame it shows progress in a slider and text, and on success it
 * loads the "Start" scene. Update shows a random localized tip every 2.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DownloadScene : MonoBehaviour
{
    [SerializeField]
    private Slider mSlider;

    [SerializeField]
    private Text mText;

    [SerializeField]
    private Text loadingTip;

    private const float updateTime = 2.5f; //Tip更新时间

    /// <summary>
    /// Starts at 0, so the first tip appears once Time.time reaches 2.5 seconds.
    /// </summary>
    private float lastUpdatTime;

    IEnumerator Start()
    {
        Debug.Log("game start");
        // Passing false keeps the handle valid after completion, so Status can still be read; it
        // is released at the end of the coroutine.
        var asyncOperation = Addressables.DownloadDependenciesAsync("remote", false);
        var sizeOperation = Addressables.GetDownloadSizeAsync("remote");
        // The size handle is released inside its own Completed callback, once the result has been
        // logged.
        sizeOperation.Completed += (o) => { Debug.Log("size:" + o.Result); Addressables.Release(o); };
        
        
        while (!asyncOperation.IsDone)
        {
            // PercentComplete runs from 0 to 1, and "P1" formats a value such as 0.456 as 45.6%.
            mSlider.value = asyncOperation.PercentComplete;
            mText.text = "正在下载资源：" + mSlider.value.ToString("P1");
            yield return null;
        }
          
        
        yield return asyncOperation.IsDone;
        if (asyncOperation.Status == AsyncOperationStatus.Succeeded)
        {
            Debug.Log("game load success");
            mText.text = "下载完成,正在加载场景！";
            // The scene replaces all loaded scenes, activates on load, and uses 100 as its load
            // priority.
            Addressables.LoadSceneAsync("Start", LoadSceneMode.Single, true,100);
        }
        else
        {
            Debug.LogError("load error 加载失败 不能进入场景！！重新进行加载");
            // On failure the whole coroutine runs again, including new download requests; this
            // run's handles are released.
            StartCoroutine(Start());
        }
        Addressables.Release(asyncOperation);
    }

    private void Update()
    {
        if (Time.time - lastUpdatTime >= updateTime)
        {
            //重置时间
            lastUpdatTime = Time.time;
            //更新Tip
            SetTip();
        }
    }

    void SetTip()
    {
        // The integer overload of Random.Range excludes its maximum, so index falls in 0 to 7
        // across the eight keys.
        int index = Random.Range(0, tips.Length);
        loadingTip.text = Language.GetInstance().GetTextByKey(tips[index]);
    }
    
    string[] tips = {
        "Loading_TIPS_0",
        "Loading_TIPS_1",
        "Loading_TIPS_2",
        "Loading_TIPS_3",
        "Loading_TIPS_4",
        "Loading_TIPS_5",
        "Loading_TIPS_6",
        "Loading_TIPS_7"
    };
}
