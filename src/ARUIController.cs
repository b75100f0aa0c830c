using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// AR screen: the quiz panels, tips, loading overlay and the dinosaurs' cries.
/// </summary>
public class ARUIController : MonoBehaviour
{
    public static ARUIController Instance;

    private int num;

    /// <summary>
    /// Index of the wandering dinosaur whose cry plays; a change plays that cry.
    /// </summary>
    public int Num
    {
        get { return num; }
        set
        {
            if (num == value)
            {
                return;
            }
            num = value;
            var controller = ARGameController.Instance;
            if (num < controller.CloneLongJiaoShengList.Count)
            {
                controller.audioController.AudioJiaoSheng.clip = controller.CloneLongJiaoShengList[num];
                controller.audioController.AudioJiaoSheng.Play();
            }
        }
    }

    public int AudioNum;
    public bool cchoujiang;
    public GameObject Tip;
    public GameObject PanelWenTi;
    public Text WenTi;
    public GameObject PanelCuowu;
    public GameObject BagTip;
    public GameObject Loading;
    public GameObject Image_drag;
    public GameObject LiWuChouFU;
    public GameObject HeZhaoLong;
    public AudioSource audioSource;
    public AudioClip[] audioClip;

    void Awake()
    {
        Instance = this;
        AdsManager.Instance.Init();
    }

    public void ShowLoading()
    {
        Loading.SetActive(true);
    }

    public void CloseLoading()
    {
        Loading.SetActive(false);
    }

    /// <summary>
    /// After the quiz ad the error panel hides so the question can be answered again.
    /// </summary>
    public void Again()
    {
        PanelCuowu.SetActive(false);
    }

    /// <summary>
    /// Plays the cry of the dinosaur placed on the AR card.
    /// </summary>
    public void ItemUIClick()
    {
        var controller = ARGameController.Instance;
        controller.audioController.AudioJiaoSheng.clip = controller.LongJiaoSheng[AudioNum];
        controller.audioController.AudioJiaoSheng.Play();
    }
}
