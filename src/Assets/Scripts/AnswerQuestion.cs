/*
 * Runs a multiple-choice quiz on a Unity UI. A text resource is split into one question per line
 * and into '*'-separated fields per question, either in file order or as a random distinct subset.
 * The current question and its choices are shown on a label and up to four toggles. A loader
 * method reads a named resource and hands it to SaveTopicToArray, which fills _questionsArray
 * through Read, resets the per-question answer tracking and shows question 0 through TopicSet.
 * Toggle listeners added in Start send each selection to JudgeSelect, which scores only the first
 * answer per question. newAnswerQuestion repeats this flow but finds its toggles and labels in the
 * scene and writes choice text directly, while AnswerQuestion routes text through
 * LanguageTextManager and LanguageToggle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using PriroNex;

namespace Assets.Scripts
{
    /// <summary>
    /// 答题功能
    /// </summary>
    public class AnswerQuestion : MonoBehaviour
    {
        /// <summary>
        /// Read checks this on every load: true draws a random subset of lines, false keeps every
        /// line in file order.
        /// </summary>
        [Header("是否随机")]
        public bool IsRandom;
        /// <summary>
        /// Upper bound on drawn questions in random mode; if the file has fewer lines, all of them
        /// are drawn, so asking for 5 from a 3-line file gives 3.
        /// </summary>
        [Header("抽取题目的数量")]
        [Range(1, 20)]
        public int TopicCount;

        /// <summary>
        /// The resource text split at carriage returns, with one question per element; Read parses
        /// it.
        /// </summary>
        private string[] _perLineData;
        /// <summary>
        /// Each row holds one question's fields: [1] is the question text, [2] up to the
        /// second-to-last field are the choices, and the last field is the correct choice as a
        /// 1-based number; field [0] is not read here. For example, '7*Q?*a*b*c*d*3' has 7 fields,
        /// 4 choices and answer C.
        /// </summary>
        private string[][] _questionsArray;
        /// <summary>
        /// Assigned in the Inspector; Start, JudgeSelect and TopicSet index 0 to 3, so it needs at
        /// least four entries, and toggle i shows field i+2 of the question row.
        /// </summary>
        public List<Toggle> SelecToggles;
        private Button _nextTopicBtn;
        private Button _tipsBtn;
        /// <summary>
        /// 正确答案
        /// </summary>
        public Text _tipCorrectText;
        private Text _quesIndexText;
        private Text _quesContent;
        private Text _accuracyText;
        /// <summary>
        /// Index of the displayed question in _questionsArray; JudgeSelect, TopicSet and
        /// JudgeCorrectAnswer all read the row at this index, and each load resets it to 0.
        /// </summary>
        private int _quesIndex;
        /// <summary>
        /// Holds the last valid question index, the row count minus one, not the number of
        /// questions.
        /// </summary>
        private int _quesCount;
        private int _rightCount;
        private int _answeredCount;//统计已经回答过得问题
        /// <summary>
        /// IsAnswer has one entry per loaded question and turns true when JudgeSelect first scores
        /// that question. SelectAnswerIndex and SelectIsRight get one appended entry per scored
        /// answer, in the order the answers are given, holding the 1-based choice and whether it
        /// was right.
        /// </summary>
        private readonly List<bool> IsAnswer = new List<bool>();
        private readonly List<int> SelectAnswerIndex = new List<int>();
        private readonly List<bool> SelectIsRight = new List<bool>();

        //判断是否答题成功
        public bool JieGuo = true;

        //增加bo音
        public int danxuan_audio;



        /// <summary>
        /// TopicSet passes the question text here each time a question is shown.
        /// </summary>
        public LanguageTextManager TextManager;

        /// <summary>
        /// Each choice label goes to one of its four Change_Texts methods, picked by the choice's
        /// position.
        /// </summary>
        public LanguageToggle TextToggle;

        /// <summary>
        /// Set in Awake, so it refers to the AnswerQuestion that woke most recently.
        /// </summary>
        public static AnswerQuestion instance;

        private void Awake()
        {
            instance = this;
            // Finds the question label by a fixed scene path. TopicSet writes to it, so Awake has
            // to run before any load; if the path is not found, Find returns null and this line
            // throws.
            _quesContent = GameObject.Find("Canvas/PanelWenTi/Image/Text").GetComponent<Text>();
        }

        private void Start()
        {
            for (int i = 0; i < 4; i++)//索引表示
            {
                // Copies the loop variable so each listener keeps its own index; a lambda
                // capturing i directly would share a single variable across all four listeners.
                int _index = i;
                SelecToggles[i].onValueChanged.AddListener(
                    (isOn) =>
                    {
                        // Only a toggle turning on is judged. The off events raised when
                        // JudgeSelect or TopicSet clears the other toggles reach this listener and
                        // are ignored.
                        if (isOn)
                        {
                            JudgeSelect(_index);
                        };
                    });
            }
        }

        /// <summary>
        /// 判断选项是否正确
        /// </summary>
        /// <param name="selectIndex">选项</param>
        public void JudgeSelect(int selectIndex)
        {
            bool result = false;//标记是否对
            int anwIndex = 0;
            // Forces a single selection: the chosen toggle is set on and the others off. Setting
            // the chosen toggle on again raises no onValueChanged, because its value is already
            // true, so this loop does not re-enter JudgeSelect.
            for (int i = 0; i < 4; i++)
            {
                if (i == selectIndex)//选中
                {
                    SelecToggles[i].isOn = true;
                    int index = _questionsArray[_quesIndex].Length - 1;
                    // The last field is the 1-based correct choice, and minus one gives the toggle
                    // index, so '3' means toggle 2; int.Parse throws if that field is not a
                    // number.
                    int correctAnswer = int.Parse(_questionsArray[_quesIndex][index]) - 1;
                    if (i == correctAnswer)
                    {
                        Debug.Log("对");
                        result = true;

                        // JieGuo follows every selection, including repeat picks on a question
                        // already scored, because it is set before the IsAnswer check below.
                        JieGuo = true;//答对了

                    }
                    else
                    {
                        Debug.Log("错");

                        JieGuo = false;//答错了
                    }

                    anwIndex = i;
                }
                else
                {
                    SelecToggles[i].isOn = false;
                }
            }

            // Only the first answer to a question changes the counters and the stored choice;
            // later picks still move the toggles and JieGuo, then return here.
            if (IsAnswer[_quesIndex])
            {
                Debug.Log("已经回答");
                return;
            }

            _answeredCount++;
            if (result)
            {
                _rightCount++;
            }

            IsAnswer[_quesIndex] = true;
            // The choice is stored 1-based to match the file's answer field; BeforeTopic subtracts
            // one to find the toggle again.
            SelectAnswerIndex.Add(anwIndex + 1);
            SelectIsRight.Add(result);
        }

        /// <summary>
        /// 用于测试
        /// </summary>
        private void CsvReadQuestions()
        {
        }

        //原本文件只支持csv格式，然后svc改为text
        private void SaveTopicToArray(TextAsset questions)
        {
            // Does the same work as the public string overload but takes the asset itself; the
            // loader methods below pass the asset's text, so they call the string overload.
            _perLineData = questions.text.TrimEnd().Split('\r');
            Read(IsRandom);
            _quesCount = _questionsArray.Length - 1;
            IsAnswer.Clear(); // a new load starts at its first question, with none answered
            SelectAnswerIndex.Clear();
            SelectIsRight.Clear();
            _quesIndex = 0;
            // Adds one false per question, since _quesCount is the last index; for example, 3 rows
            // give _quesCount 2 and three entries.
            for (int i = 0; i <= _quesCount; i++)
            {
                IsAnswer.Add(false);
            }

            // Shows question 0; this has to come after _quesIndex is reset and IsAnswer is
            // rebuilt, because TopicSet reads the row at _quesIndex.
            TopicSet();
        }
        //设置加载format text文档
        public void StreamingReadQuestions()//安全帽
        {
            // Loads a TextAsset by name from a Resources folder; if no asset has that name, Load
            // returns null and reading .text throws.
            string source = Resources.Load<TextAsset>("AMJL").text;
            SaveTopicToArray(source);
        }

        //角膜練習
        public void StreamingReadQuestions2()//赤腳
        {
            string source = Resources.Load<TextAsset>("CML").text;
            SaveTopicToArray(source);
        }

        /// <summary>
        /// Works like the loaders above and differs only in the resource name it loads.
        /// </summary>
        public void StreamingReadQuestions3()//赤腳
        {
            string source = Resources.Load<TextAsset>("CJL").text;
            SaveTopicToArray(source);
            Debug.Log("本地化测试用>>>>>>>>>" + source);
        }

        public void StreamingReadQuestions4()//赤腳
        {
            string source = Resources.Load<TextAsset>("RJL").text;
            SaveTopicToArray(source);
        }

        public void StreamingReadQuestions5()//赤腳
        {
            string source = Resources.Load<TextAsset>("ZTL").text;
            SaveTopicToArray(source);
        }
        //之前方法
        public void SaveTopicToArray(string questions)
        {
            //每行数据放入数组中
            _perLineData = questions.TrimEnd().Split('\r');
            // Read uses the _perLineData filled just above and the IsRandom value at call time, so
            // set IsRandom before calling a loader.
            Read(IsRandom);
            Debug.Log("本地化测试用>>>>>>>>>" + IsRandom);
            _quesCount = _questionsArray.Length - 1;
            IsAnswer.Clear(); // a new load starts at its first question, with none answered
            SelectAnswerIndex.Clear();
            SelectIsRight.Clear();
            _quesIndex = 0;
            for (int i = 0; i <= _quesCount; i++)
            {
                IsAnswer.Add(false);
            }

            TopicSet();
        }
        /// <summary>
        /// 读取题目到数组中
        /// </summary>
        /// <param name="isRandom">true 为随机抽题</param>
        private void Read(bool isRandom)
        {
            if (isRandom)
            {
                // Caps the draw at the line count so the distinct-index loop below can finish.
                int drawCount = Math.Min(TopicCount, _perLineData.Length);
                //两个嵌套数组 总题目数量 x 17个问题及答案
                _questionsArray = new string[drawCount][];
                List<int> perLineRecord = new List<int>();
                int idx;
                int topicCount = 0;
                // Picks random line indices and keeps only ones not seen before, until drawCount
                // distinct questions are stored in the order drawn; repeated picks are simply
                // drawn again.
                while (perLineRecord.Count < drawCount)
                {
                    //Random.Range左闭右开
                    idx = UnityEngine.Random.Range(0, _perLineData.Length);
                    //题库列表中不包含当前抽取的题目索引则加入，用于取不重复数
                    if (!perLineRecord.Contains(idx))
                    {
                        perLineRecord.Add(idx);
                        //当前题目数组用于还这些数组，分割数组每4位一个题目
                        _questionsArray[topicCount] = _perLineData[idx].Split('*');
                        topicCount++;

                        // After the loop, danxuan_audio holds the file line index of the last
                        // question drawn; ordered loading leaves it unchanged.
                        danxuan_audio = idx;

                        Debug.Log(topicCount);
                        Debug.Log(idx);
                        Debug.Log(danxuan_audio);
                    }
                }
            }
            else
            {
                // Every line is kept in order; a line break at the end of the text was trimmed.
                _questionsArray = new string[_perLineData.Length][];

                for (int j = 0; j < _perLineData.Length; j++)
                {
                    _questionsArray[j] = _perLineData[j].Split('*');
                }
            }
        }

        /// <summary>
        /// 题目设置
        /// </summary>
        private void TopicSet()
        {
            //每次进入都重置，设置时加载，下个题目加载,选项选中状态
            for (int i = 0; i < 4; ++i)
            {
                // Clearing all four toggles here raises only off events, which the listeners
                // ignore, so showing a question never scores an answer.
                SelecToggles[i].isOn = false;
            }

            // Field 1 is the question text; it goes to the label found in Awake and to
            // TextManager.
            _quesContent.text = _questionsArray[_quesIndex][1];
            Debug.Log("本地化测试用>>>>>>>>>" + _questionsArray[_quesIndex][1]);
            TextManager.Change_Text(_questionsArray[_quesIndex][1]);

            // The choice count is the field count minus the three non-choice fields (0, question,
            // answer); for example, 6 fields give 3 choices, so toggles 0 to 2 are shown and
            // toggle 3 is hidden.
            int length = _questionsArray[_quesIndex].Length - 3;//答案只有4项，-3是为了应对长度不足
            for (int i = 0; i < length; i++)
            {
                SelecToggles[i].gameObject.SetActive(true);
                Debug.Log("本地化测试用>>>>>>>>>" + _questionsArray[_quesIndex][i + 2]);
                Debug.Log("本地化测试用>>>>>>>>>" + i);
                // Each choice's label goes to TextToggle as the loop reaches it.
                switch (i)
                {
                    case 0:
                        TextToggle.Change_Texts0(_questionsArray[_quesIndex][2]);
                        break;
                    case 1:
                        TextToggle.Change_Texts1(_questionsArray[_quesIndex][3]);
                        break;
                    case 2:
                        TextToggle.Change_Texts2(_questionsArray[_quesIndex][4]);
                        break;
                    case 3:
                        TextToggle.Change_Texts3(_questionsArray[_quesIndex][5]);
                        break;
                    // A choice past the fourth gets no label call.
                    default:
                        break;
                }
            }

            // Hides toggles without a choice so that a shorter question does not show labels left
            // over from the previous one.
            if (length < SelecToggles.Count)
            {
                for (int i = length; i < SelecToggles.Count; i++)
                {
                    SelecToggles[i].gameObject.SetActive(false);
                }
            }


        }

        /// <summary>
        /// 显示正确答案
        /// </summary>
        public void CorrectTip()
        {
            // The color tags render only if the Text component has rich text enabled.
            _tipCorrectText.text = "正确答案是：<color=green>" + JudgeCorrectAnswer() + "</color>";
        }
        /// <summary>
        /// 判断正确答案
        /// </summary>
        /// <returns>返回正确答案</returns>
        public string JudgeCorrectAnswer()
        {
            int index = _questionsArray[_quesIndex].Length - 1;
            // Maps the 1-based answer field to a letter, so '2' gives 'B'; any value outside 1 to
            // 4 leaves the empty string.
            int answerIndex = int.Parse(_questionsArray[_quesIndex][index]);
            string answer = "";
            switch (answerIndex)
            {
                case 1:
                    answer = "A";
                    break;
                case 2:
                    answer = "B";
                    break;
                case 3:
                    answer = "C";
                    break;
                case 4:
                    answer = "D";
                    break;

            }
            return answer;

        }

        private void BeforeTopic()
        {
            // Steps back one question and shows it again; if that question was already scored, it
            // restores the chosen toggle and shows whether the answer was right.
            if (_quesIndex > 0)
            {
                _quesIndex--;
                TopicSet();
                //判断回答状态
                if (IsAnswer[_quesIndex])
                {
                    if (SelectIsRight[_quesIndex])
                    {
                        _tipCorrectText.text = "<color=green>本题已经回答过，且回答正确，请继续答题。</color>";
                        // Setting the stored toggle on raises onValueChanged and calls
                        // JudgeSelect, but IsAnswer is already true for this question, so the
                        // score does not change.
                        SelecToggles[SelectAnswerIndex[_quesIndex] - 1].isOn = true;
                    }
                    else
                    {
                        SelecToggles[SelectAnswerIndex[_quesIndex] - 1].isOn = true;
                        _tipCorrectText.text = "本题已经回答过，<color=red>回答错误</color>，正确答案为：<color=green>" + JudgeCorrectAnswer() + "</color>";
                    }
                }
                if (_quesIndex != _quesCount)
                {
                    _nextTopicBtn.gameObject.SetActive(true);
                }
            }
        }
    }
    //new
    public class newAnswerQuestion : MonoBehaviour
    {
        [Header("是否随机")]
        public bool IsRandom;
        [Header("抽取题目的数量")]
        [Range(1, 20)]
        public int TopicCount;

        private string[] _perLineData;
        private string[][] _questionsArray;
        public List<Toggle> SelecToggles;
        /// <summary>
        /// SelecAnswer[i] is the label under toggle i, taken from the toggle's second child in
        /// Awake, and TopicSet writes choice i's text into it.
        /// </summary>
        public List<Text> SelecAnswer;
        private Button _nextTopicBtn;
        private Button _tipsBtn;
        private Text _tipCorrectText;
        private Text _quesIndexText;
        private Text _quesContent;
        private Text _accuracyText;
        private int _quesIndex;
        private int _quesCount;
        private int _rightCount;
        private int _answeredCount;
        private readonly List<bool> IsAnswer = new List<bool>();
        private readonly List<int> SelectAnswerIndex = new List<int>();
        private readonly List<bool> SelectIsRight = new List<bool>();

        //判断是否答题成功
        public bool JieGuo = true;

        private void Awake()
        {
            _quesContent = GameObject.Find("Canvas/PanelWenTi/Image/Text").GetComponent<Text>();

            for (int i = 0; i < 4; i++)
            {
                // Appends the first four children of a fixed scene object. Start and TopicSet use
                // indices 0 to 3, so these found toggles are the ones used only when both lists
                // start empty.
                SelecToggles.Add(GameObject.Find("Canvas/PanelWenTi/Image/GameObject").transform.GetChild(i).GetComponent<Toggle>());
                SelecAnswer.Add(SelecToggles[i].transform.GetChild(1).GetComponent<Text>());
            }
        }

        private void Start()
        {
            for (int i = 0; i < 4; i++)//索引表示
            {
                int _index = i;
                SelecToggles[i].onValueChanged.AddListener(
                    (isOn) =>
                    {
                        if (isOn)
                        {
                            JudgeSelect(_index);
                        };
                    });
            }
        }

        /// <summary>
        /// 判断选项是否正确
        /// </summary>
        /// <param name="selectIndex">选项</param>
        public void JudgeSelect(int selectIndex)
        {
            bool result = false;//标记是否对
            int anwIndex = 0;
            for (int i = 0; i < 4; i++)
            {
                if (i == selectIndex)//选中
                {
                    SelecToggles[i].isOn = true;
                    int index = _questionsArray[_quesIndex].Length - 1;
                    int correctAnswer = int.Parse(_questionsArray[_quesIndex][index]) - 1;
                    if (i == correctAnswer)
                    {
                        Debug.Log("对");
                        result = true;
                        JieGuo = true;//答对了
                    }
                    else
                    {
                        Debug.Log("错");
                        JieGuo = false;//答错了
                    }
                    anwIndex = i;
                }
                else
                {
                    SelecToggles[i].isOn = false;
                }
            }

            // As in AnswerQuestion, only the first answer per question is scored; repeat picks
            // move the toggles and JieGuo, then return here.
            if (IsAnswer[_quesIndex])
            {
                Debug.Log("已经回答");
                return;
            }

            _answeredCount++;
            if (result)
            {
                _rightCount++;
            }

            IsAnswer[_quesIndex] = true;
            SelectAnswerIndex.Add(anwIndex + 1);
            SelectIsRight.Add(result);
        }

        public void StreamingReadQuestions()//安全帽
        {
            string source = Resources.Load<TextAsset>("AMJL").text;
            SaveTopicToArray(source);
        }

        public void StreamingReadQuestions2()//赤腳
        {
            string source = Resources.Load<TextAsset>("CML").text;
            SaveTopicToArray(source);
        }

        public void StreamingReadQuestions3()//赤腳
        {
            string source = Resources.Load<TextAsset>("CJL").text;
            SaveTopicToArray(source);
        }

        public void StreamingReadQuestions4()//赤腳
        {
            string source = Resources.Load<TextAsset>("RJL").text;
            SaveTopicToArray(source);
        }

        public void StreamingReadQuestions5()//赤腳
        {
            string source = Resources.Load<TextAsset>("ZTL").text;
            SaveTopicToArray(source);
        }

        public void SaveTopicToArray(string questions)
        {
            //每行数据放入数组中
            _perLineData = questions.TrimEnd().Split('\r');
            Read(IsRandom);
            _quesCount = _questionsArray.Length - 1;
            IsAnswer.Clear(); // a new load starts at its first question, with none answered
            SelectAnswerIndex.Clear();
            SelectIsRight.Clear();
            _quesIndex = 0;
            for (int i = 0; i <= _quesCount; i++)
            {
                IsAnswer.Add(false);
            }

            TopicSet();
        }

        /// <summary>
        /// 读取题目到数组中
        /// </summary>
        /// <param name="isRandom">true 为随机抽题</param>
        private void Read(bool isRandom)
        {
            if (isRandom)
            {
                int drawCount = Math.Min(TopicCount, _perLineData.Length);
                //两个嵌套数组 总题目数量 x 17个问题及答案
                _questionsArray = new string[drawCount][];
                List<int> perLineRecord = new List<int>();
                int idx;
                int topicCount = 0;
                while (perLineRecord.Count < drawCount)
                {
                    //Random.Range左闭右开
                    Debug.Log(UnityEngine.Random.Range(0, _perLineData.Length));
                    // The value logged on the line above comes from a separate draw, so it is not
                    // the idx chosen here.
                    idx = UnityEngine.Random.Range(0, _perLineData.Length);
                    //题库列表中不包含当前抽取的题目索引则加入，用于取不重复数
                    if (!perLineRecord.Contains(idx))
                    {
                        perLineRecord.Add(idx);
                        //当前题目数组用于还这些数组，分割数组每4位一个题目
                        _questionsArray[topicCount] = _perLineData[idx].Split('*');
                        topicCount++;
                    }
                }
            }
            else
            {
                _questionsArray = new string[_perLineData.Length][];

                for (int j = 0; j < _perLineData.Length; j++)
                {
                    _questionsArray[j] = _perLineData[j].Split('*');
                }
            }
        }

        /// <summary>
        /// 题目设置
        /// </summary>
        private void TopicSet()
        {
            //每次进入都重置，设置时加载，下个题目加载,选项选中状态
            for (int i = 0; i < 4; ++i)
            {
                SelecToggles[i].isOn = false;
            }

            _quesContent.text = _questionsArray[_quesIndex][1];

            int length = _questionsArray[_quesIndex].Length - 3;//答案只有4项，-3是为了应对长度不足
            for (int i = 0; i < length; i++)
            {
                SelecToggles[i].gameObject.SetActive(true);
                // Choice i comes from field i+2, because field 0 and the question text come before
                // the choices.
                SelecAnswer[i].text = _questionsArray[_quesIndex][i + 2];
            }
            if (length < SelecToggles.Count)
            {
                for (int i = length; i < SelecToggles.Count; i++)
                {
                    SelecToggles[i].gameObject.SetActive(false);
                }
            }


        }

        /// <summary>
        /// 显示正确答案
        /// </summary>
        private void CorrectTip()
        {
            // Works as in AnswerQuestion: the answer field 1 to 4 becomes a letter A to D inside a
            // green color tag.
            _tipCorrectText.text = "正确答案是：<color=green>" + JudgeCorrectAnswer() + "</color>";
        }
        /// <summary>
        /// 判断正确答案
        /// </summary>
        /// <returns>返回正确答案</returns>
        private string JudgeCorrectAnswer()
        {
            int index = _questionsArray[_quesIndex].Length - 1;
            int answerIndex = int.Parse(_questionsArray[_quesIndex][index]);
            string answer = "";
            switch (answerIndex)
            {
                case 1:
                    answer = "A";
                    break;
                case 2:
                    answer = "B";
                    break;
                case 3:
                    answer = "C";
                    break;
                case 4:
                    answer = "D";
                    break;

            }
            return answer;

        }

        private void BeforeTopic()
        {
            if (_quesIndex > 0)
            {
                _quesIndex--;
                TopicSet();
                //判断回答状态
                if (IsAnswer[_quesIndex])
                {
                    if (SelectIsRight[_quesIndex])
                    {
                        _tipCorrectText.text = "<color=green>本题已经回答过，且回答正确，请继续答题。</color>";
                        // Turning the stored toggle back on triggers JudgeSelect, which returns
                        // early because IsAnswer is already true.
                        SelecToggles[SelectAnswerIndex[_quesIndex] - 1].isOn = true;
                    }
                    else
                    {
                        SelecToggles[SelectAnswerIndex[_quesIndex] - 1].isOn = true;
                        _tipCorrectText.text = "本题已经回答过，<color=red>回答错误</color>，正确答案为：<color=green>" + JudgeCorrectAnswer() + "</color>";
                    }
                }
                if (_quesIndex != _quesCount)
                {
                    _nextTopicBtn.gameObject.SetActive(true);
                }
            }
        }
    }
}
