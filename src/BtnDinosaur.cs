/*
 * Drives one dinosaur selection button. Init stores the data and click callback, then UpdateUI
 * works out the lock state through BLockDinosaur and sets the lock icon, name colour and
 * background sprite. Clicking a locked button plays a reward ad and writes the dinosaur Id into
 * GameUIController.instance.num. Each enabled button listens for OnRewarded, and only the button
 * whose Id matches num sets its "Lock"+Id PlayerPrefs key to 1 and redraws as unlocked. Clicking
 * an unlocked button runs the callback and then GameUIController.OnClickDinosaurBtn.
 */
using System;
using PriroNex;
using UnityEngine;
using UnityEngine.UI;

public class BtnDinosaur : MonoBehaviour
{
    [SerializeField]
    private Image BG;

    [SerializeField]
    private Text TextName;

    [SerializeField]
    private GameObject LockGO;

    [SerializeField]
    private Color UnLockColor;

    [SerializeField]
    private Color LockColor;

    [SerializeField]
    private Button Btn;
    private DinosaurData mDinosaurData;

    /// <summary>
    /// Starts true, and UpdateUI overwrites it on every call.
    /// </summary>
    bool isLock = true;

    private Action OnClick;
    public GameObject Loading;

    void Awake()
    {
        Btn.onClick.AddListener(OnClickBtn);
    }

    void OnEnable()
    {
        AdsManager.Instance.LoadRewardAds("YOUR_REWARD_AD_UNIT_ID");
        // Subscribed here and removed in OnDisable, so only enabled buttons react to reward
        // events.
        EventManager.AddListener(EventType.OnRewarded, OnRewarded);
    }
    void OnDisable()
    {
        EventManager.RemoveListener(EventType.OnRewarded, OnRewarded);
    }
    void OnClickBtn()
    {
        if (mDinosaurData == null)
        {
            return;
        }

        // 处于锁定状态时播放激励广告
        if (isLock)
        {
            AdsManager.Instance.PlayRewardAds("YOUR_REWARD_AD_UNIT_ID");

            if (GameUIController.instance != null)
            {
                GameUIController.instance.ShowLoading();
            }
            Debug.Log("Loading");
            Debug.Log("Num:::::::" + GameUIController.instance.num);
            // num marks which button owns the pending reward, so the last locked button clicked
            // wins. Clicking Id 5 sets num to 5, and when OnRewarded fires only the Id 5 button
            // unlocks.
            GameUIController.instance.num = mDinosaurData.Id;

            return;
        }

        OnClick?.Invoke();
        GameUIController.instance.OnClickDinosaurBtn(mDinosaurData);
    }


    public void Init(DinosaurData dinosaurData, Action onClick)
    {

        // Clearing the delegate before adding means a reused button keeps only the callback from
        // its latest Init.
        OnClick = null;
        OnClick += onClick;
        mDinosaurData = dinosaurData;
        UpdateUI();
    }

    void UpdateUI()
    {
        isLock = BLockDinosaur(mDinosaurData.Id);
        if (mDinosaurData.Id == 0 || mDinosaurData.Id == 1)
        {
            isLock = false;
        }

        LockGO.SetActive(isLock);
        TextName.text = Language.GetInstance().GetTextByKey(mDinosaurData.Name);
        TextName.color = isLock ? LockColor : UnLockColor;
        // A locked button loads UnLockSprite and an unlocked one loads Sprite. BG is assigned only
        // when the load callback runs.
        ResourceMgr.LoadSprite(isLock ? mDinosaurData.UnLockSprite : mDinosaurData.Sprite, (Sprite e) =>
        {
            BG.sprite = e;
        });
    }

    //判断恐龙是否被锁
    public static bool BLockDinosaur(int ID)
    {
        //Id为0，1的恐龙要设置为解锁
        if (ID == 0 || ID == 1)
            return false;
        // A missing key reads as 0, which counts as locked, and OnRewarded writes 1. For example,
        // Id 3 with no "Lock3" key is locked.
        return PlayerPrefs.GetInt("Lock" + ID.ToString(), 0) == 0;
    }

    public void IsRewarded()
    {
        // Once num is 0, a later OnRewarded can match only a button whose Id is 0.
        GameUIController.instance.num = 0;
    }

    private void OnRewarded(object obj)
    {
        Debug.Log("解锁1：" + mDinosaurData.Id);
        Debug.Log("解锁2：" + GameUIController.instance.num);
        // Every enabled button receives the same event, and this comparison picks the one that was
        // clicked.
        if (GameUIController.instance.num == mDinosaurData.Id)
        {
            //关闭解锁动画
            GameUIController.instance.CloseLoading();

            PlayerPrefs.SetInt("Lock" + mDinosaurData.Id.ToString(), 1);
            Debug.Log("解锁3：" + mDinosaurData.Id);
            UpdateUI();
        }
    }

}
