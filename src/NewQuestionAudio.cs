/*
 * Holds five inspector-assigned arrays of audio clips and exposes the last-awakened instance
 * through a static field; Start does nothing.
 */
using PriroNex;
using UnityEngine;

public class NewQuestionAudio : MonoBehaviour
{
    public static NewQuestionAudio instance;
    public AudioClip[] audioClip_AMJL;
    public AudioClip[] audioClip_CML;
    public AudioClip[] audioClip_RJL;
    public AudioClip[] audioClip_CJL;
    public AudioClip[] audioClip_ZTL;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }

}
