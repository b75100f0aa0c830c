/*
 * Runs the opening screen. It applies the saved mute setting to both sources, plays the call sound
 * after three seconds and loads the "Loading" scene once the main clip's length has passed.
 * TiaoGuo skips the wait. Both paths set Load.nextSceneName to "GamePlay" first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AudioJiao : MonoBehaviour
{

    public AudioSource audioSource;

    public AudioSource audioSourceJiao;
    public string Off;
    void Start()
    {
        if (!PlayerPrefs.HasKey("AudioSwitch"))
        {
            Off = "False";
        }
        else
        {
            Off = PlayerPrefs.GetString("AudioSwitch");
        }
        audioSource.mute = bool.Parse(Off);
        audioSourceJiao.mute = bool.Parse(Off);
        StartCoroutine(Loading());
        StartCoroutine(LoadingAudio());
    }

    IEnumerator Loading()
    {
        // audioSource must have a clip assigned, since its length sets the wait.
        yield return new WaitForSeconds(audioSource.clip.length);
        Load.nextSceneName = "GamePlay";
        Addressables.LoadSceneAsync("Loading");
     
    }

    public void TiaoGuo()
	{
        Load.nextSceneName = "GamePlay";
        Addressables.LoadSceneAsync("Loading");
    }

   

    IEnumerator LoadingAudio()
    {
        // Starts the call sound three seconds after Start.
        yield return new WaitForSeconds(3);
        audioSourceJiao.Play();
    }
}
