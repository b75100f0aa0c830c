/*
 * Drives a dinosaur collection screen made of a bag panel, a gallery and a compose step, with all
 * progress kept in PlayerPrefs. For dinosaur index i, DaiTi_i counts collected pieces and TuJian_i
 * counts how often that dinosaur has been composed. UpdateUI turns those counts into visible piece
 * images, gallery entries and labels. Composing shows an animation view for 6.6 seconds and then
 * restores the AR clones through a coroutine. The flags yibeibao, TuJian and HeCheng record
 * whether each one-time hint panel has been dismissed or already shown. A gift draw runs
 * separately with its own 3 second coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PriroNex;

public class shouiji : MonoBehaviour
{
    /// <summary>
    /// Piece count that OnClick writes under the key named in DaiTi; it starts at 1 and is never
    /// raised above 6.
    /// </summary>
    public int shu = 1;


    public AudioClip shootSound;
    public AudioSource m_AudioSource;

    /// <summary>
    /// This list and tujianHDinsoaurList are parallel by dinosaur index: one holds the entry shown
    /// once composed, the other the entry shown while its count is 0, and UpdateUI activates
    /// exactly one of each pair.
    /// </summary>
    public List<GameObject> tujianDinsoaurList = new List<GameObject>();
    public List<GameObject> tujianHDinsoaurList = new List<GameObject>();
    /// <summary>
    /// Each entry is expected to have exactly five children, one per collected piece; UpdateUI
    /// stops resetting at the first entry with any other child count, and UpdateDinosaur leaves
    /// such an entry untouched.
    /// </summary>
    public List<GameObject> dinosaurImageList = new List<GameObject>();
    /// <summary>
    /// Button i composes dinosaur i, so this list lines up by index with the gallery, label and
    /// piece lists.
    /// </summary>
    public List<Button> CompositBtnsList = new List<Button>();
    public List<Text> textList = new List<Text>();
    /// <summary>
    /// Entry i stays visible while DaiTi_i is below 5 and is hidden once the count reaches 5.
    /// </summary>
    public List<GameObject> HeQianGOList = new List<GameObject>();

    [Header("邀请玩家播放一次屏幕上的动漫")]
    public Animation LiWu_Xiao_DongHua;

    [Header("Toggle按钮，控制显示、隐藏")] public bool IsShow;
    


    public Text ShuZi;
    public GameObject anniu01;
    public GameObject anniu02;
    public GameObject BagFu;
    public GameObject DongHuaRawImage;
    public GameObject beijngImage;
    public Camera animationCamera;




    /// <summary>
    /// Prefix for per-dinosaur compose counts, giving keys TuJian_0, TuJian_1 and so on; these keys
    /// are separate from the plain TuJian hint flag.
    /// </summary>
    public const string TuJian  = "TuJian_";
    public GameObject Konglong;
    public GameObject beibao01_Image;
    public GameObject beibao01_Image02;
    public GameObject TuJian_Image;
    public GameObject Bag;
    public string DaiTi;

    public Image beibaodiyi;
    public Button beibaodiyi_Btn;

    public Image TuJianiyi;
    public Button TuJianiyi_Btn;

    public Image HeCheng;
    public Button HeCheng_Btn;

    /// <summary>
    /// Audio table keyed by id, taken from ExcelDataManager in Awake so that it is ready before
    /// ChouJiangYeClick looks up an entry.
    /// </summary>
    public Dictionary<int, Audio > ChoiceAudio;
    public static shouiji instance;

    private void Awake()
    {
        instance = this;
        ChoiceAudio = ExcelDataManager.Instance.mAudioSerialize.DicAudios;
    }

    // Use this for initialization
    void Start()
    {
        // Each hint flag is seeded with 0 only when it has never been stored, so a panel dismissed
        // in an earlier session stays dismissed.
        if (!PlayerPrefs.HasKey("yibeibao"))
        {
            PlayerPrefs.SetInt("yibeibao", 0);
        }

        if (!PlayerPrefs.HasKey("TuJian"))
        {
            PlayerPrefs.SetInt("TuJian", 0);
        }

        if (!PlayerPrefs.HasKey("HeCheng"))
        {
            PlayerPrefs.SetInt("HeCheng", 0);
        }

        for (int i = 0; i < CompositBtnsList.Count; i++)
        {
            // Copies the loop counter so each lambda keeps its own index; capturing i directly
            // would give every button the final value of i.
            int index = i;
            CompositBtnsList[i].onClick.AddListener(() => { OnClickCompositBtn(index); });
        }

        beibaodiyi_Btn.onClick.AddListener(beibaodiyi_Close);
        TuJianiyi_Btn.onClick.AddListener(TuJianiyi_Close);
        HeCheng_Btn.onClick.AddListener(HeCheng_Close);

        // Labels show the stored compose counts, and a key that was never written reads as 0.
        for (int i = 0; i < textList.Count; i++)
        {
            var num = PlayerPrefs.GetInt(TuJian + i);
            textList[i].text = num + "";
        }


    }
    void OnEnable()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Pressing D wipes every stored key, including all counts and hint flags; nothing on
        // screen changes until the next UpdateUI.
        if (Input.GetKeyDown(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();

            Debug.Log("数据删除");
        }       


        // Pressing A hides the loading panel and adds one piece to each of dinosaurs 0 to 9, the
        // same change OnClick_dan makes.
        if (Input.GetKeyDown(KeyCode.A))
        {
            ARUIController.Instance.Loading.SetActive(false);

            for (int i = 0; i < 10; i++)
            {
                var num = PlayerPrefs.GetInt("DaiTi_" + i);
                num++;
                PlayerPrefs.SetInt("DaiTi_" + i, num);
                
            }

          

        }
    }


    public void UpdateUI()
    {
        // All five piece images of each entry are hidden first, because UpdateDinosaur only
        // switches pieces on and never off.
        for (int i = 0; i < dinosaurImageList.Count; i++)
        {
            GameObject go = dinosaurImageList[i];

            if (go.transform.childCount != 5)
            {
                break;
            }


            for (int j = 0; j < 5; j++)
            {
                go.transform.GetChild(j).gameObject.SetActive(false);
            }
        }

        // Indices 0 to 9 are always refreshed, so dinosaurImageList needs at least ten entries
        // here.
        for (int i = 0; i < 10; i++)
        {
            UpdateDinosaur(i);
        }


        for (int i = 0; i < HeQianGOList.Count; i++)
        {
            // Example: DaiTi_3 = 5 hides HeQianGOList[3]; after a compose sets DaiTi_3 back to 0,
            // it is shown again.
            if (PlayerPrefs.GetInt("DaiTi_" + i) >= 5)
            {
                HeQianGOList[i].SetActive(false);
            }
            else
            {
                HeQianGOList[i].SetActive(true);
            }

        }

        for (int i = 0; i < tujianDinsoaurList.Count; i++)
        {
            var number = PlayerPrefs.GetInt(TuJian + i);

            // A compose count of 0 means the dinosaur has never been composed, so only its tujianH
            // entry is shown.
            if (number == 0)
            {
                tujianDinsoaurList[i].SetActive(false);
                tujianHDinsoaurList[i].SetActive(true);
            }
            else
            {
                tujianDinsoaurList[i].SetActive(true);
                tujianHDinsoaurList[i].SetActive(false);
            }
        }




    }


    /// <summary>
    /// 制作
    /// </summary>
    void OnClickCompositBtn(int index)
    {
        // The data is fetched by button index and handed to ARGameController before the animation
        // view opens.
        DinosaurData Data = ExcelDataManager.Instance.mDinosaurDataSerialize.GetDinosaurDataData(index);

        ARGameController.Instance.SetCurDinosaurHabit(Data);


        DongHuaRawImage.SetActive(true);
        beijngImage.SetActive(true);
        animationCamera.gameObject.SetActive(true);


        // The gallery entry is switched over right away; the closing UpdateUI reaches the same
        // result from the new count.
        tujianDinsoaurList[index].SetActive(true);
        tujianHDinsoaurList[index].SetActive(false);

        // Example: TuJian_2 = 3 becomes 4 and its label shows 4; DaiTi_2 is then set to 0, so the
        // final UpdateUI hides its pieces again.
        var num = PlayerPrefs.GetInt(TuJian + index);
        num++;



        PlayerPrefs.SetInt(TuJian + index, num);

        textList[index].text = PlayerPrefs.GetInt(TuJian + index) + "";

        PlayerPrefs.SetInt("DaiTi_" + index, 0);


        // The AR clones are hidden only while the animation is up; DongHuaXiaoShi makes them
        // visible again.
        for (int i = 0; i < ARGameController.Instance.CloneLongList.Count; i++)
        {
            ARGameController.Instance.CloneLongList[i].SetActive(false);
        }



        // The animation view stays up for 6.6 seconds before the coroutine closes it.
        StartCoroutine(DongHuaXiaoShi(6.6f));
        //关闭并记录，说明已经播放过一次
        if (PlayerPrefs.GetInt("HeCheng") == 0)
        {

            HeCheng.gameObject.SetActive(true);
        }

        // The flag is stored after the check, so the compose hint appears on the first compose
        // only, even when it is never closed.
        PlayerPrefs.SetInt("HeCheng", 1);


        UpdateUI();
    }
    /// <summary>
    /// Runs once after waitTime seconds: it closes the animation view, re-enables every clone and
    /// then hides FeedingHabitDinosaur if one is set, so that object stays hidden even when it is
    /// also in the clone list.
    /// </summary>
    IEnumerator DongHuaXiaoShi(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);

        DongHuaRawImage.SetActive(false);
        animationCamera.gameObject.SetActive(false);
        beijngImage.SetActive(false);

        for (int i = 0; i < ARGameController.Instance.CloneLongList.Count; i++)
        {
            ARGameController.Instance.CloneLongList[i].SetActive(true);
        }

        if (ARGameController.Instance.FeedingHabitDinosaur != null)
        {
            ARGameController.Instance.FeedingHabitDinosaur.gameObject.SetActive(false);
        }

    }



    /// <summary>
    /// Switches on the first min(DaiTi_index, 5) pieces: for example DaiTi_4 = 7 shows children 0
    /// to 4, and DaiTi_4 = 2 shows children 0 and 1. A count of 0 or less shows nothing, and pieces
    /// already on are never switched off here.
    /// </summary>
    public void UpdateDinosaur(int index)
    {

        var number = PlayerPrefs.GetInt("DaiTi_" + index);
        for (int i = 0; i < number; i++)
        {
            GameObject go = dinosaurImageList[index];
            if (go.transform.childCount != 5 || i >= 5)
                break;

            go.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    public void OnClick()
    {
        // shu is raised before it is stored: starting from 1, five clicks store 2, 3, 4, 5 and 6,
        // and later clicks store nothing.
        if (shu < 6)
        {
            PlayerPrefs.SetInt(DaiTi, shu += 1);
        }


    }

    public void OnClick02()
    {
        // Clears every stored key, the same as pressing D in Update.
        PlayerPrefs.DeleteAll();

    }
    public void OnClick022()
    {
        Debug.Log("6666666666666666666666666"); ;

    }

    public void LongClick()
    {
        Konglong.SetActive(true);
        TuJian_Image.SetActive(true);
        PlayerPrefs.SetInt("IsKongLong", 1);
    }
    /// <summary>
    /// Switches to the second bag page and hides the compose hint; the gallery hint appears only
    /// while the TuJian flag is still 0, as in HeCheng_Close.
    /// </summary>
    public void OnClick03()
    {
        beibao01_Image02.SetActive(true);
        HeCheng.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("TuJian") == 0)
        {
            TuJianiyi.gameObject.SetActive(true);
        }
        beibao01_Image.SetActive(false);

    }
    public void OnClick_KLD()
    {
        beibao01_Image02.SetActive(false);
        beibao01_Image.SetActive(true);

    }

    /// <summary>
    /// Storing 1 stops BagBtnClick from showing this hint on later openings.
    /// </summary>
    public void beibaodiyi_Close()
    {
        beibaodiyi.gameObject.SetActive(false);
        PlayerPrefs.SetInt("yibeibao", 1);
    }

    /// <summary>
    /// Storing 1 stops OnClick03 and HeCheng_Close from showing this hint again.
    /// </summary>
    public void TuJianiyi_Close()
    {
        TuJianiyi.gameObject.SetActive(false);
        PlayerPrefs.SetInt("TuJian", 1);
    }

    public void HeCheng_Close()
    {
        HeCheng.gameObject.SetActive(false);
        beibao01_Image02.SetActive(true);
        if (PlayerPrefs.GetInt("TuJian") == 0)
        {
            TuJianiyi.gameObject.SetActive(true);
        }
        beibao01_Image.SetActive(false);
    }

    //关闭背包
    public void closeBag()
    {


        // Clearing IsShow here keeps BagBtnClick's toggle in step when closeBag is called
        // directly.
        IsShow = false;
        Bag.SetActive(false);


        Bag.SetActive(false);
        anniu01.SetActive(false);
        anniu02.SetActive(false);
        BagFu.SetActive(false);
        HeCheng.gameObject.SetActive(false);
        beibao01_Image02.SetActive(false);
        beibao01_Image.SetActive(false);
    }

    //点击背包
    public void BagBtnClick()
    {
        // IsShow is the only toggle state: a click while the bag is open closes it through
        // closeBag and returns.
        if (IsShow)
        //使用按钮控制显示、隐藏
        //如果是显示状态，则隐藏物体
        {
            closeBag();
            return;
        }
        IsShow = true;
        Bag.SetActive(true);


        // This first-open hint keeps appearing until beibaodiyi_Close stores yibeibao = 1.
        if (PlayerPrefs.GetInt("yibeibao") == 0)
        {
            beibaodiyi.gameObject.SetActive(true);
        }
       
        anniu01.SetActive(true);
        anniu02.SetActive (true);
        BagFu.SetActive (true);
        beibao01_Image02.SetActive (true);
        beibao01_Image.SetActive (true);
        ARUIController.Instance.BagTip.gameObject.SetActive(false);
        HeCheng.gameObject.SetActive(false);
        // UpdateUI runs on every opening, so counts changed while the bag was closed are shown
        // here.
        UpdateUI();
        ARGameController.Instance.OnCloseTiMuKuang();
    }

    


    /// <summary>
    /// Adds one piece to each of dinosaurs 0 to 9; counts are not capped, and once one reaches 5,
    /// UpdateUI hides that dinosaur's HeQianGOList entry.
    /// </summary>
    public void OnClick_dan()
    {
        for (int i = 0; i < 10; i++)
        {
            var num = PlayerPrefs.GetInt("DaiTi_" + i);
            num++;
            PlayerPrefs.SetInt("DaiTi_" + i, num);

        }
    }

    public void ChouJiangYeClick()
    {
        // The gift box state is set and its button disabled before the draw result is computed.
        GiftBox.instance.IsShow = true;
        GiftBox.instance.GameTime = GiftBox.instance.CountDownTime;
        GiftBox.instance.Liwuhe.interactable = false;
        LiWu_Xiao_DongHua.Play();
        
        ARGameController.Instance.ChouJiangjiesuan();
        ARUIController.Instance.LiWuChouFU.SetActive(false);
        // The sound plays only when ResourceMgr calls back with the clip, and ChoiceAudio must
        // contain key 223, or the dictionary lookup throws.
        ResourceMgr.Load<AudioClip>(ChoiceAudio[223].ResourecID, (audioClip) =>
            {
                ARUIController.Instance.audioSource.clip = audioClip;
                ARUIController.Instance.audioSource.Play();
                Debug.Log("Audio::");
             

            });
        StartCoroutine(choujiangxiaoshi(3.0f));
    }

    /// <summary>
    /// After waitTime seconds it hides the animation object and the prize image and name at
    /// AnimEND.instance.Ran_LIwu, so that index must still be valid then.
    /// </summary>
    IEnumerator choujiangxiaoshi(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        LiWu_Xiao_DongHua.gameObject.SetActive(false);
        AnimEND.instance.Image_liwudandan[AnimEND.instance.Ran_LIwu].gameObject.SetActive(false);
        AnimEND.instance.Image_liwuname[AnimEND.instance.Ran_LIwu].gameObject.SetActive(false);
        AnimEND.instance.Lingqu.SetActive(false);

    }
}
