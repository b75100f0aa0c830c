/*
 * Runs the AR catch-and-quiz loop. On Init it spawns three dinosaurs, each picked by a weighted
 * random draw. A tap on a spawned dinosaur hides it and fills the question panel with a random
 * question for that dinosaur's number. When the player submits, the ticked options are checked
 * against the answer list. A right answer adds one to a saved per-dinosaur egg count, destroys the
 * caught dinosaur and spawns a replacement. The class also keeps per-Id caches of the display and
 * feeding-habit models, and it reopens the quiz after a rewarded ad finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;
using Random = UnityEngine.Random;

// ReSharper disable Unity.PerformanceCriticalCodeInvocation
public class ARGameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance refers to the most recently awakened controller.
    /// </summary>
    private static ARGameController _instance;

    public static ARGameController Instance => _instance;

    [SerializeField] private Transform DinosaurParent;

    public Transform RotateLong;
    public Transform FeedingHabitDinosaur;

    public bool ARCam;
    public Transform[] Grids;

    public Transform dragGameObject;

    public AudioClip[] LongJiaoSheng;
    public Button itemGo;

    public bool CanMove;

    public Text indexText;

    public AudioController audioController;

    public int num;

    public string daiti;

    public GameObject NewWenti;

    public int XinTi;

    public Vector3[] SundriesPos;

    public Vector3 SundriesPosition;

    public float _time;

    public bool IsPai;

    public int JiLuNum;

    public Text BagTip;

    public GameObject weizhi01;

    public int LDL_4;

    #region 恐龙部分

    /// <summary>
    /// Feeding-habit models keyed by dinosaur Id, created on first request and reused afterwards.
    /// </summary>
    public Dictionary<int, GameObject> DinosaurHabitDic = new Dictionary<int, GameObject>();
    public Dictionary<int, GameObject> DinosaurDic = new Dictionary<int, GameObject>();

    /// <summary>
    /// Spawned quiz dinosaurs. The list runs in step with CloneLongJiaoShengList: the entry at
    /// index i belongs to the clone at the same index.
    /// </summary>
    public List<GameObject> CloneLongList = new List<GameObject>();

    public List<AudioClip> CloneLongJiaoShengList = new List<AudioClip>();

    #region 恐龙答题

    /// <summary>
    /// 1-based numbers of the options currently ticked. They are compared with the question's
    /// Answer values.
    /// </summary>
    private List<int> select = new List<int>();

    public const string DaiTi = "DaiTi_";

    public Button TiMuKuangClose;

    public Text daan;

    public Text daan_wenzi;

    private Graphics graphics;

    //文本管理
    public LanguageTextManager TextManager;
    public LanguageTextManager TextManager_BagTip;
    public LanguageToggle TextToggle;
    public List<Toggle> Toggle_Num = new List<Toggle>();
    public string[] _Answer;
    public Dictionary<int, PriroNex.QuestionData> ChoiceQuestion;
    public Dictionary<int, PriroNex.Audio> ChoiceAudio;
    public int TypeNum;

    public GameObject ChoiceToggle;
    public Transform ChoiceTransform;
    public int id;
    public string Jieguo;
    public string AnswerStr;
    public bool IsResult = false;
    public int correctIndex;

    #endregion

    #endregion
    /// <summary>
    /// Guards Init so the starting spawn happens only once per Awake.
    /// </summary>
    private bool BInit;

    public Button DaTi_Btn;

    #region Unity回调

    private void Awake()
    {
        _instance = this;

        BInit = false;

        // Loads the table data before Init reads ChoiceQuestion and ChoiceAudio from it.
        ExcelDataManager.Instance.Init();

        IsResult = false;
        TiMuKuangClose.onClick.AddListener(OnCloseTiMuKuang);
        DaTi_Btn.onClick.AddListener(DaTi);
    }

    private void OnEnable()
    {
        EventManager.AddListener(EventType.OnRewarded, OnRewarded);
    }

    private void OnDisable()
    {
        EventManager.RemoveListener(EventType.OnRewarded, OnRewarded);
    }
    #endregion

    /// <summary>
    /// Repeated calls return at once. The first call caches the question and audio tables and
    /// spawns the first three dinosaurs.
    /// </summary>
    public void Init()
    {
        if (BInit)
        {
            return;
        }
        BInit = true;
        ChoiceQuestion = ExcelDataManager.Instance.mQuestionDataSerialize.DicQuestionDatas;
        ChoiceAudio = ExcelDataManager.Instance.mAudioSerialize.DicAudios;
        for (var i = 0; i < 3; i++)
        {
            CreatLong();
        }
    }

    #region 恐龙

    /// <summary>
    /// Hides the previous display model, then shows the cached one for data.Id or loads and
    /// instantiates it. The action receives the model either at once or inside the load callback.
    /// </summary>
    public void SetCurDinosaur(PriroNex.DinosaurData data, Action<GameObject> action)
    {
        if (RotateLong != null)
        {
            RotateLong.gameObject.SetActive(false);
        }
        if (DinosaurDic.ContainsKey(data.Id))
        {
            DinosaurDic[data.Id].SetActive(true);
            RotateLong = DinosaurDic[data.Id].transform;
            action?.Invoke(DinosaurDic[data.Id]);
        }
        else
        {
			// The dictionary entry and RotateLong are only set when the asynchronous load
			// completes.
			ResourceMgr.Load<GameObject>(data.ResouceID, (e) =>
			{
				var dino = Instantiate(e);
				DinosaurDic.Add(data.Id, dino);
				RotateLong = dino.transform;
				action?.Invoke(DinosaurDic[data.Id]);
			});
        }
    }

    /// <summary>
    /// Works like SetCurDinosaur for the feeding-habit model. Position and rotation are set only
    /// when the model is first created, so cached instances keep their transform.
    /// </summary>
    public void SetCurDinosaurHabit(PriroNex.DinosaurData data)
    {
        if (FeedingHabitDinosaur != null)
        {
            FeedingHabitDinosaur.gameObject.SetActive(false);
        }
        if (DinosaurHabitDic.ContainsKey(data.Id))
        {
            DinosaurHabitDic[data.Id].SetActive(true);
            FeedingHabitDinosaur = DinosaurHabitDic[data.Id].transform;
        }
        else
        {
			ResourceMgr.Load<GameObject>(data.AnimationID, (e) =>
			{
				var go = Instantiate(e);
				DinosaurHabitDic.Add(data.Id, go);
				FeedingHabitDinosaur = go.transform;
				// Each dinosaur type gets a fixed placement. An Id outside the listed types throws
				// inside the load callback.
				switch ((DinosaurType)data.Id)
				{
					case DinosaurType.SanJiaoLong:
					case DinosaurType.BanWangLong:
					case DinosaurType.JiaLong:
					case DinosaurType.ZhongHuaLong:
						FeedingHabitDinosaur.position = new Vector3(-36f, -2.6f, 8f);
						FeedingHabitDinosaur.eulerAngles = new Vector3(0, 90f, 0);
						break;
					case DinosaurType.AMaJiaLong:
						FeedingHabitDinosaur.position = new Vector3(-36f, -2.6f, 8f);
						FeedingHabitDinosaur.eulerAngles = new Vector3(-5f, 90f, 0);
						break;
					case DinosaurType.CiMuLong:
						FeedingHabitDinosaur.position = new Vector3(-38f, -2.6f, 8f);
						FeedingHabitDinosaur.eulerAngles = new Vector3(0, 90f, 0);
						break;
					case DinosaurType.LianDaoLong:
					case DinosaurType.RouJiLong:
					case DinosaurType.CaoJiLong:
						FeedingHabitDinosaur.position = new Vector3(-38f, -2.6f, 8f);
						FeedingHabitDinosaur.eulerAngles = new Vector3(0, 90f, 0);
						break;
					case DinosaurType.ZhongTouLongDa:
						FeedingHabitDinosaur.position = new Vector3(-37f, -2.6f, 8f);
						FeedingHabitDinosaur.eulerAngles = new Vector3(-3.3f, 90f, 0);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			});
        }
    }
	public void CreatLong()// 出龙概率
    {
        var total = 100;
        // The weights add up to 100, which equals total, so every draw from 1 to 100 lands on one
        // of the ten indices. Index i becomes the dinosaur id and also indexes LongJiaoSheng.
        var rate = new int[] { 22, 2, 8, 15, 18, 3, 12, 4, 10, 6 }; //恐龙出现概率,分子列表
        int x = Rand(rate, total);
        CreateDinosaur(x);
    }
    /// <summary>
    /// Loads the quiz model for id and instantiates it under DinosaurParent. It records the clone
    /// and its call clip at the same list position.
    /// </summary>
    private void CreateDinosaur(int id)
    {
        ResourceMgr.Load<GameObject>(ExcelDataManager.Instance.mDinosaurDataSerialize.GetDinosaurDataData(id).DaTiResourceID, (go) =>
		{
				GameObject CloneLong = Instantiate(go, DinosaurParent);
				CloneLongJiaoShengList.Add(LongJiaoSheng[id]);
				CloneLongList.Add(CloneLong);
				CloneLong.SetActive(true);
				if (ARCam)
				{
					// In AR mode the position is random inside a box: x from -10 to 10, y from -4
					// to 4, z from 15 to 25.
					SundriesPosition = new Vector3(Random.Range(-10f, 10f), Random.Range(-4f, 4f), Random.Range(15f, 25f));
					CloneLong.transform.position = SundriesPosition;
				}
				else
				{
					// Otherwise x is redrawn until it lies outside -3..3. That value is used on
					// all three axes, so a draw of -5 gives (-5, -5, -5).
					var farEnough = false;
					float xx = 0;
					while (!farEnough)
					{
						xx =Random.Range(-10f, 10f);
						Debug.Log("位置是：" + xx);
						if (xx <= 3 && xx >= -3)
						{
							farEnough = false;
							Debug.Log("范围近，重新随机");
						}
						else
						{
							farEnough = true;
							Debug.Log("范围正好，停止随机");
						}
					}
					SundriesPos[0] = new Vector3(xx, xx, xx);
					CloneLong.transform.position = SundriesPos[0];
				}
			
		});
    }

    /// <summary>
    /// Cumulative-weight pick. For example, r = 23 passes 22 at index 0, and at index 1 the running
    /// total becomes 24, so index 1 is returned. Each index i has a chance of rate[i]/total.
    /// </summary>
    public static int Rand(int[] rate, int total) //传入两个参数,概率分子列表跟全体概率
    {
        int r = UnityEngine.Random.Range(1, total + 1); //生成1到总数间的一个随机数
        int begin = 0; //初始位置为0

        for (int i = 0; i < rate.Length; i++)   //遍历循环
        {
            begin += rate[i];//叠加前面的概率，累加让列表后面的数变大
            if (r <= begin)
            {
                return i;
            }
        }

        // Reached only when r is larger than the sum of the weights.
        return 0;
    }

    #endregion

    #region 恐龙答题

    /// <summary>
    /// Casts a UI raycast at the mouse position. It returns true when any UI element is under the
    /// pointer, so taps on the interface never reach the physics check.
    /// </summary>
    bool CheckGuiRaycastObjects()
    {
        var eventData = new PointerEventData(EventSystem.current)
        {
            pressPosition = Input.mousePosition,
            position = Input.mousePosition
        };

        var list = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, list);
        return list.Count > 0;
    }
    void Update()
    {
        #region 恐龙UI声音
        // While the call source is unmuted and IsPai is false, ARUIController.Instance.Num goes up
        // by one every 12 seconds and wraps back to 0 once it passes 2.
        if (!audioController.AudioJiaoSheng.mute &&  IsPai == false)
        {
            _time += Time.deltaTime;
            if (_time > 12f) // 时间控制变量. 时间达到 12 秒.
            {
                ARUIController.Instance.Num += 1;
                _time = 0f;
            }
            if (ARUIController.Instance.Num > 2)
            {
                ARUIController.Instance.Num = 0;
            }
        }
        #endregion
        if (CheckGuiRaycastObjects()) return; //碰UI拜拜

        // A tap opens a question only on mouse-down, only while CanMove is false, and only when
        // the pointer is off the UI.
        if (Input.GetMouseButtonDown(0) && !CanMove && !EventSystem.current.IsPointerOverGameObject())
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out var hit))
            {
                Debug.Log(hit.transform.tag);
                // Spawned dinosaurs are recognised by the "Untagged" tag, so any untagged collider
                // the ray hits is handled as a dinosaur.
                if (hit.collider.CompareTag("Untagged"))
                {
                    ARUIController.Instance.Tip.gameObject.SetActive(false);
                    ARUIController.Instance.PanelWenTi.gameObject.SetActive(true);

                    XinTi = UnityEngine.Random.Range(0, 2); // 盒子特效随机
                    dragGameObject = hit.collider.gameObject.transform; //当前点击的gameObject赋值给dragGameObject
                    // The clicked object must carry a LongNum component. Its Num picks which
                    // questions apply.
                    JiLuNum = dragGameObject.GetComponent<LongNum>().Num;
                    //记录需要写的题

                    Debug.Log(JiLuNum);
                    WriteChoiceQuestions();
                }
            }
        }
    }

    /// <summary>
    /// Fills the question panel for JiLuNum and dragGameObject, so both must be set first.
    /// </summary>
    public void WriteChoiceQuestions()
    {
        Toggle_Num.Clear();
        List<int> choice = new List<int>();
        Debug.Log("题目》》》》》》");
        for (int i = 0; i < ChoiceQuestion.Count; i++)
        {
            // Reads ChoiceQuestion by keys 1 to Count, so the table keys must be contiguous from
            // 1. Questions typed 999 apply to every dinosaur.
            if(ChoiceQuestion[i+1].DinosaurType== JiLuNum|| ChoiceQuestion[i + 1].DinosaurType==999)
			{

                choice.Add(ChoiceQuestion[i + 1].Id);
            }
        }

        //题
        var index = UnityEngine.Random.Range(0, choice.Count);
        // At least one question must match. With an empty list, Random.Range(0, 0) returns 0 and
        // choice[0] throws.
        id = choice[index];
        
            int count = ChoiceQuestion[id].Answer.Count;
        int countOptions = ChoiceQuestion[id].Options.Count;
        Debug.Log("答案数"+ count);

        string TypeOfQuestion = "";
        // One answer with two options is labelled a true/false question, and one answer with more
        // options a single-choice question. Otherwise the label shows the answer count, for
        // example "2个答案".
        if (count == 1)
        {
            if(countOptions==2)
            {
                Debug.Log(TypeOfQuestion);
                TypeOfQuestion = "判断题";
            }
            else
            {
                Debug.Log(TypeOfQuestion);
                TypeOfQuestion = "单选题";
            }
        }
        else
        {
            Debug.Log(TypeOfQuestion);
            TypeOfQuestion = count + "个答案";
        }
        ARUIController.Instance.WenTi.text = ChoiceQuestion[id].Title + "<size=35>(" + TypeOfQuestion + ")</size>";
        
        Debug.Log("*题*目*编*号*" + id);
        Debug.Log("*Loong*编*号*" + JiLuNum);
        Debug.Log("*Loong*Name*号*" + dragGameObject.name);
        // Plays the question's narration, found through its AID in the audio table.
        ResourceMgr.Load<AudioClip>(ChoiceAudio[ChoiceQuestion[id].AID].ResourecID, (audioClip) =>
        {
            ARUIController.Instance.audioSource.clip = audioClip;
            ARUIController.Instance.audioSource.Play();
            Debug.Log("Audio::");
        });



        //销毁ChoiceTransform下选项
        for (var i = 0; i < ChoiceTransform.transform.childCount; i++)
        {
            Destroy(ChoiceTransform.transform.GetChild(i).gameObject);
        }
        //题库内容写入
        for (var i = 0; i < ChoiceQuestion[id].Options.Count; i++)
        {
            Debug.Log("Options:" +ChoiceQuestion[id].Options.Count);
       
            //生产ChoiceToggle
            var go = Instantiate(ChoiceToggle, ChoiceTransform);
            //记录创建的Toggle
            Toggle_Num.Add(go.transform.GetComponent<Toggle>());
            //题库Option赋值
            go.transform.GetChild(1).GetComponent<Text>().text = ChoiceQuestion[id].Options[i];
        }

        select.Clear(); //先清空选中的Toggle
        // optionNumber is declared inside the loop so each listener captures its own 1-based
        // value. Ticking adds that number to select; unticking removes one occurrence.
        for (var i = 0; i < ChoiceQuestion[id].Options.Count; i++)
        {
            //每次循环都是一个新的index -> select的
            var optionNumber = i + 1;
            Toggle_Num[i].onValueChanged.AddListener((isOn) =>
            {
                Debug.Log("BOOL::" + isOn);
                if (isOn)
                {
                    JudgeSelect(optionNumber);
                    return;
                }

                select.Remove(optionNumber);
                Debug.Log("Delete<><><><>:::" + optionNumber);
            });
        }
        // Plays the panel animation forward at double speed. OnClickAnswer reverses the same clip
        // to close it.
        ARUIController.Instance.PanelWenTi.GetComponent<Animation>()["xiaobianda"].speed = 2;
        ARUIController.Instance.PanelWenTi.GetComponent<Animation>().Play();

        // The dinosaur stays hidden while its question is open. OnCloseTiMuKuang shows it again.
        dragGameObject.gameObject.SetActive(false);



        //点击后，使恐龙模型停止播放声音 
        for (int i = 0; i < CloneLongList.Count; i++)
        {
            if (dragGameObject.name == CloneLongList[i].name)
            { 
            ARUIController.Instance.AudioNum = i;
            }
        }
    }
    public void JudgeSelect(int selectIndex)
    {
        select.Add(selectIndex);
        Debug.Log("Add<><><><>:::" + selectIndex);
    }
    /// <summary>
    /// 确定按钮
    /// </summary>
    public void OnClickAnswer()
    {
        //判断对错
        for (int i = 0; i < ChoiceQuestion[id].Answer.Count; i++)
        {
            Debug.Log("<<答案>>" + ChoiceQuestion[id].Answer[i]);

            // The answer is right only when the counts match and every answer value is in select.
            // Answers {1,3} with ticks {3,1} pass; ticks {1} fail. The test gives the same result
            // on every pass of the loop.
            if (
               ChoiceQuestion[id].Answer.Count == select.Count &&
               ChoiceQuestion[id].Answer.Count(t => !select.Contains(t)) == 0) //col的长度是否等于当前答案的长度 
                
            {
                IsResult = true;
                Debug.Log("显示正确 ");
                ARUIController.Instance.PanelWenTi.GetComponent<Animation>()["xiaobianda"].speed = -2f;
                ARUIController.Instance.PanelWenTi.GetComponent<Animation>()["xiaobianda"].time = ARUIController.Instance.PanelWenTi.GetComponent<Animation>()["xiaobianda"].clip.length;
                ARUIController.Instance.PanelWenTi.GetComponent<Animation>().Play();
                audioController.audioSource.Stop();
            }
            else
            {
                IsResult = false;

                ARUIController.Instance.PanelCuowu.gameObject.SetActive(true);
                Debug.Log("显示错误 ");
                // A wrong answer keeps the panel open, shows the wrong-answer panel and plays the
                // clip from audio entry 224.
                ResourceMgr.Load<AudioClip>(ChoiceAudio[224].ResourecID, (audioClip) => { ARUIController.Instance.audioSource.clip = audioClip; ARUIController.Instance.audioSource.Play(); Debug.Log("Audio::"); });
            }
        }
        daan.text = "";
        daan_wenzi.gameObject.SetActive(false);
        select.Clear(); //select.Clear();全部清空
        // Clearing the toggles fires their listeners, but select is already empty, so their
        // removals have no effect.
        for (int j = 0; j < Toggle_Num.Count; j++)
        {
            Toggle_Num[j].isOn = false;
        }
        // Only a correct answer grants the reward and replaces the dinosaur.
        if (IsResult)
        {
            InstantiateUI();
            Debug.Log("加蛋蛋");
        }
    }


    public void InstantiateUI()
    {
        Debug.Log("shouji：" + Instance.LDL_4);
        BagTip.text = "ARCatch_Tips_SucceedGet";
        TextManager_BagTip.Change_Text("ARCatch_Tips_SucceedGet");
        //加蛋蛋
		int dan = PlayerPrefs.GetInt(DaiTi + JiLuNum);
		PlayerPrefs.SetInt(DaiTi + JiLuNum, ++dan);
        //列表减
        CloneLongJiaoShengList.RemoveAt(CloneLongList.IndexOf(dragGameObject.gameObject));
        CloneLongList.Remove(dragGameObject.gameObject);

        Destroy(dragGameObject.gameObject);
        //出新的龙
        if (PlayerPrefs.GetInt("OneFirst") == 1)
        {
            // When "OneFirst" holds 1, three dinosaurs spawn and the flag is set to 2, so this
            // happens once. Any other value, including a missing key, spawns one replacement.
            for (int i = 0; i < 3; i++)
            {
                CreatLong();
            }

            PlayerPrefs.SetInt("OneFirst", 2);
        }
        else
        {
            CreatLong();
        }

        // The running catch count is saved under "mi".
        num++;
        PlayerPrefs.SetInt("mi", num);

        //UI动画

        
        ARUIController.Instance.BagTip.gameObject.SetActive(true);
        if (JiLuNum == 1)
        {
            BagTip.text = "ARCatch_Tips_SucceedGet";
            TextManager_BagTip.Change_Text("ARCatch_Tips_SucceedGet");
            // The bag tip hides itself after two seconds through TIShi.
            StartCoroutine(TIShi(2));
            Debug.Log("捕获成功");
            if (!audioController.audioSource.mute)
            {
                // Dinosaur number 1 also plays clip 3 from the UI controller's list, unless the
                // sound is muted.
                ARUIController.Instance.audioSource.clip = ARUIController.Instance.audioClip[3];
                ARUIController.Instance.audioSource.Play();
            }
        }
        else
        {
            BagTip.text = "ARCatch_Tips_SucceedGet";
            TextManager_BagTip.Change_Text("ARCatch_Tips_SucceedGet");
            StartCoroutine(TIShi(2));
            Debug.Log("捕获成功222");
            if (!audioController.audioSource.mute)
            {
                BagTip.text = "ARCatch_Tips_SucceedGet";
                TextManager_BagTip.Change_Text("ARCatch_Tips_SucceedGet");
                StartCoroutine(TIShi(2));
			}
        }
    }

	/// <summary>
	/// Adds one egg for the prize index AnimEND chose in CheckData, under the same "DaiTi_" key
	/// scheme as a quiz catch.
	/// </summary>
	public void ChouJiangjiesuan()
	{
        Debug.Log("抽奖：" + AnimEND.instance.Ran_LIwu);
		//加蛋蛋
		int dan = PlayerPrefs.GetInt(DaiTi + AnimEND.instance.Ran_LIwu);
		PlayerPrefs.SetInt(DaiTi + AnimEND.instance.Ran_LIwu, dan + 1);
	}

    public void CEKL()
    {
		weizhi01.transform.Rotate(new Vector3(0, 10, 0));
    }
    public void CEKL02()
    {
        // Needs at least two spawned clones.
        CloneLongList[1].transform.position = new Vector3(0,0,9);
    }

    private IEnumerator TIShi(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ARUIController.Instance.BagTip.gameObject.SetActive(false);
    }
    #endregion
   

	/// <summary>
	/// Closing the question hides the panel, shows the hidden dinosaur again, stops the narration
	/// and resets the revealed answer and the ticks.
	/// </summary>
	public void OnCloseTiMuKuang()
	{
        ARUIController.Instance.PanelWenTi.gameObject.SetActive(false);
        if (dragGameObject != null)
            dragGameObject.gameObject.SetActive(true);
        //点击关闭时声音取消
           audioController.audioSource.Stop();
        daan.text = "";
        daan_wenzi.gameObject.SetActive(false);
        select.Clear();
        for (int j = 0; j < Toggle_Num.Count; j++)
        {
            Toggle_Num[j].isOn = false;
        }
    }

    
    /// <summary>
    /// Turns the answer numbers 1 to 5 into letters, always ordered A to E. Answer {3,1} shows
    /// "AC". Repeated numbers appear once, and numbers outside 1..5 are dropped.
    /// </summary>
    public void RightAnswers()
	{
        select.Clear();
        int indexNumber=0;
        string allAnswer01="";
        string allAnswer02="";
        string allAnswer03="";
        string allAnswer04="";
        string allAnswer05="";
        Debug.Log("本地化正确答案RightAnswers");
        for (int i = 0; i < ChoiceQuestion[id].Answer.Count; i++)
        {
            indexNumber = ChoiceQuestion[id].Answer[i];
            Debug.Log("daan>>>>>" + indexNumber);
            switch (indexNumber)
			{
                case 1:
                    allAnswer01 = "A";
                    break;
                case 2:
                    allAnswer02 = "B";
                    break;
                case 3:
                    allAnswer03 = "C";
                    break;
                case 4:
                    allAnswer04 = "D";
                    break;
                case 5:
                    allAnswer05 = "E";
                    break;
			}
		}
        daan.text = allAnswer01+ allAnswer02+ allAnswer03+ allAnswer04+ allAnswer05;
        daan_wenzi.gameObject.SetActive(true);
        Debug.Log("本地化正确答案：>>>>>>>>>>>>>"+daan.text);

        for (int i = 0; i < Toggle_Num.Count; i++)
		{
            Toggle_Num[i].isOn = false;
        }


    }

    /// <summary>
    /// Records the pressed button's name and sets cchoujiang to false so OnRewarded takes the quiz
    /// path. It then shows loading and starts the ad.
    /// </summary>
    public void DaTi()
    {
        ARUIController.Instance.Loading.SetActive(true);
        namestr = EventSystem.current.currentSelectedGameObject.name;
        Debug.Log(namestr);
        PlayerPrefs.SetInt("ButtonNum", 2);
        ARUIController.Instance.cchoujiang = false;
        AdsManager.PlayAds("YOUR_AD_PLACEMENT_ID");
        ARUIController.Instance.ShowLoading();
    }
    public string namestr;

    /// <summary>
    /// Registered only while the component is enabled. When the ad was started for the quiz, it
    /// reopens the question through Again and hides the loading panel.
    /// </summary>
    private void OnRewarded(object obj)
    {
        if (!ARUIController.Instance.cchoujiang)
        {
            ARUIController.Instance.Again();
            ARUIController.Instance.Loading.SetActive(false);
            Debug.Log("答题广告结束");
        }
        
    }
}
