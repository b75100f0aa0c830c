/*
 * Holds the volume and mute settings and plays the narration for the current dinosaur. Start
 * restores the saved volume and mute state onto the main source and the call source. The slider
 * and mute button then change them and save them under "AudioVolume" and "AudioSwitch". The three
 * play methods look up the current dinosaur's clip ID in the audio table, load it asynchronously
 * and play it on the main source.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour {

    public Toggle AudioToggle;
    public Slider bgSlider;
    public bool isOn;
    public string Off;
    public float Audiovo;
    public GameUIController gameUIController;
    public AudioSource audioSource;
    public AudioSource AudioJiaoSheng;
    public Dictionary<int, PriroNex.Audio> ChoiceAudio;

	private void Start()
	{
        if (!PlayerPrefs.HasKey("AudioVolume"))
        {
            // With no saved volume, full volume is used.
            Audiovo = 1;  //让初始值等于1
        }
        else
        {
            Audiovo = PlayerPrefs.GetFloat("AudioVolume"); //获取调节音量滑块的数值
            Debug.Log(PlayerPrefs.GetFloat("AudioVolume"));
        }
        bgSlider.value = Audiovo;  //把各个声音的数值等于游戏中声音的数值
        audioSource.volume = bgSlider.value;

        if (!PlayerPrefs.HasKey("AudioSwitch"))
        {
            // The mute flag is stored as the string "True" or "False" and read back with
            // bool.Parse. With nothing saved, sound starts on.
            Off = "False";
        }
        else
        {
            Off = PlayerPrefs.GetString("AudioSwitch");
        }
        isOn = bool.Parse(Off);
        if (AudioToggle != null)
        {
            // The toggle shows sound-on, the inverse of the mute flag.
            AudioToggle.isOn = !bool.Parse(Off);
        }
        audioSource.mute = bool.Parse(Off);
        if (AudioJiaoSheng != null)
        {
            // The call source always plays at half the main volume, so a slider value of 0.8 gives
            // 0.4.
            AudioJiaoSheng.volume = bgSlider.value * 0.5f;
            AudioJiaoSheng.mute = bool.Parse(Off);
        }
    }

    public void ValueChange() //设置滑条控制区域大小
    {
        Audiovo = bgSlider.value;
        PlayerPrefs.SetFloat("AudioVolume", Audiovo);
        audioSource.volume = Audiovo; //声音的大小跟着滑条的数值的大小而改变

        
         if (AudioJiaoSheng != null)
        {
            AudioJiaoSheng.volume = Audiovo * 0.5f;
        }
    }

    /// <summary>
    /// Flips the mute state and saves it. Muting also clears both clips, so unmuting does not
    /// resume the old sound.
    /// </summary>
    public void SetMite() //静音按钮
    {
        if (isOn)
        {
            isOn = false;
            Off = "False";
        }
        else
        {
            isOn = true;
            Off = "True"; //如果为两个声音的时候，那么两个声音的值都是关闭，相当于全局静音了
            audioSource.clip = null;
            if (AudioJiaoSheng != null)
            {
                AudioJiaoSheng.clip = null;
            }
        }
        PlayerPrefs.SetString("AudioSwitch", Off);
        audioSource.mute = isOn;
        if (AudioJiaoSheng != null)
        {
            AudioJiaoSheng.mute =isOn;
        }
    }

    public void AudioZhengTiPlay()
    {
        Debug.Log("整体");
        // Needs gameUIController.CurDinosaurData to be set, and its audio ID must exist in the
        // table. The clip plays once loading finishes.
        ResourceMgr.Load<AudioClip>( ExcelDataManager.Instance.mAudioSerialize.DicAudios[gameUIController.CurDinosaurData.OverallTipAudioID].ResourecID, (audioClip) =>
        {
            Debug.Log("整体");

            audioSource.clip = audioClip;
            audioSource.Play();
        });
    }
    public void AudioShiXingPlay()
    {
        
        Debug.Log("食性");
        ResourceMgr.Load<AudioClip>(ExcelDataManager.Instance.mAudioSerialize.DicAudios[gameUIController.CurDinosaurData.FeedingHabitsAudioID].ResourecID, (audioClip) =>
        {
            Debug.Log("食性");

            audioSource.clip = audioClip;
            audioSource.Play();
        });
    }
    public void AudioTiXingPlay()
    {
        Debug.Log(audioSource.mute);
        Debug.Log("AudioTiXingPlay");
        ResourceMgr.Load<AudioClip>(ExcelDataManager.Instance.mAudioSerialize.DicAudios[gameUIController.CurDinosaurData.TipAudioID].ResourecID, (audioClip) =>
        {
            Debug.Log("体型");

            audioSource.clip = audioClip;
            audioSource.Play();
        });
    }
}
