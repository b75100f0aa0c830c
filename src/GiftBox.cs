/*
 * Counts down until a gift button becomes usable and keeps its state in PlayerPrefs. Start seeds
 * the date fields and any missing preference keys, then Calculatetime either unlocks at once or
 * resumes a countdown from the saved remaining time. While IsShow is true, Update calls shijian
 * each frame, which lowers GameTime once per second and shows it as minutes and seconds. Attack is
 * the one unlock step: it enables Liwuhe and sets IsShow false, which stops the ticking.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftBox : MonoBehaviour
{
    private int hour;

    private int minute;

    private int second;

    private int year;

    private int month;

    private int day;

    public float CountDownTime;

    /// <summary>
    /// Remaining countdown in seconds.
    /// </summary>
    public float GameTime;

    /// <summary>
    /// Collects frame time toward the next one-second tick.
    /// </summary>
    private float timer;

    public Text GameCountTimeText;

    public Button Liwuhe;

    public bool IsShow;

    private System.DateTime today;

    public static GiftBox instance;
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        IsShow = true;
        second = System.DateTime.Now.Second;
        year = System.DateTime.Now.Year;
        month = System.DateTime.Now.Month;
        // Missing keys are created as 0; a thefirsttime of 0 marks a first run.
        if (!PlayerPrefs.HasKey("thefirsttime")) 
        {
            PlayerPrefs.SetInt("thefirsttime", 0);
        }
        if (!PlayerPrefs.HasKey("LastLogIn_hour"))
        {
            PlayerPrefs.SetInt("LastLogIn_hour", 0);
        }
        if (!PlayerPrefs.HasKey("LastLogIn_Minute"))
        {
            PlayerPrefs.SetInt("LastLogIn_Minute", 0);
        }
        if (!PlayerPrefs.HasKey("LastLogIn"))
        {
            PlayerPrefs.SetInt("LastLogIn", 0);
        }
        Debug.Log($"{year:D2}{month:D2}{day:D2}{hour:D4}{minute:D2}{second:D2}");
        Calculatetime(); 
        Debug.Log(PlayerPrefs.GetInt("thefirsttime"));
        Debug.Log(PlayerPrefs.GetInt("LastLogIn_hour"));
        Debug.Log(PlayerPrefs.GetInt("LastLogIn_Minute"));
        Debug.Log(PlayerPrefs.GetInt("LastLogIn"));
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.O))
        {
            // Pressing O clears the four keys, so the next Start behaves as a first run.
            PlayerPrefs.DeleteKey("thefirsttime");
            PlayerPrefs.DeleteKey("LastLogIn_hour");
            PlayerPrefs.DeleteKey("LastLogIn_Minute");
            PlayerPrefs.DeleteKey("LastLogIn");
        }
        if (IsShow)
        {
            shijian();
        }
    }

    public void Attack()
    {
        Liwuhe.interactable = true;
        IsShow = false;
    }

    public void Calculatetime()
    {
        
        // A first run unlocks at once; because the text is then "00：00", the second block is
        // skipped in the same call.
        if(PlayerPrefs.GetInt("thefirsttime") == 0)
        {
            GameCountTimeText.text = "00：00";
            Attack();
            PlayerPrefs.SetInt("thefirsttime", 1);
            Debug.Log("diyici");
        }
        if (PlayerPrefs.GetInt("thefirsttime") == 1 && GameCountTimeText.text != "00：00" )
        {
            int lastLogIn = PlayerPrefs.GetInt("LastLogIn");
            day = System.DateTime.Now.Day;
            // The saved date is compared as yyyymmdd. Any other date unlocks at once.
            if (lastLogIn != year * 10000 + month * 100 + day)
            {
                 GameCountTimeText.text = "00：00";
                Attack();
            }
            else
            {
                int lastHour = PlayerPrefs.GetInt("LastLogIn_hour");
                int lastMinute = PlayerPrefs.GetInt("LastLogIn_Minute");
                hour = System.DateTime.Now.Hour;
                minute = System.DateTime.Now.Minute;
                // Elapsed minutes within the same day. Example: saved 10:00 and now 10:30 give 600
                // and 630, so 30 minutes.
                int lastLogInMinutes = lastHour * 60 + lastMinute;
                int nowMinutes = hour * 60 + minute;
                if (nowMinutes - lastLogInMinutes < 120)
                {
                    float savedGameTime = PlayerPrefs.GetFloat("GiftBox");
                    // The saved remaining seconds drop by the elapsed time: 3600 saved, 30 minutes
                    // later, gives 3600 - 1800 = 1800.
                    GameTime = savedGameTime - (nowMinutes - lastLogInMinutes) * 60;
                }
                else
                {
                    GameCountTimeText.text = "00：00";
                    Attack();
                }
            }
        }
    }
    public void shijian()
    {
        // Minutes and seconds are taken before this tick's decrement, so the text lags GameTime by
        // one second. Example: 125 shows 2：05 and leaves 124.
        int minutes = (int)(GameTime / 60f);
        float seconds = GameTime % 60f;
        timer += Time.deltaTime;
        if (timer >= 1f)
        {
            // Resetting to 0 drops any fraction past one second.
            timer = 0f;
            GameTime -= 1f;
            // The full-width colon matches the "00：00" text that Calculatetime compares against.
            GameCountTimeText.text = minutes + "：" + string.Format("{0:00}", seconds);
            // Both parts are zero or below once GameTime reaches 0 or less, which unlocks and
            // stops the ticks.
            if (minutes <= 0 & seconds <= 0)
            {
                GameCountTimeText.text = "00：00";
                Attack();
            }
        }
    }
}
