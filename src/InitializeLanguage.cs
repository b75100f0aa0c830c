using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitializeLanguage : MonoBehaviour
{

    public static InitializeLanguage instance;
    private TextAsset Languagelist;
    public bool IsShow;
    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
       
        // While IsShow is set, Simplified Chinese is reapplied every frame; each frame also starts
        // a two-second timer that clears the flag.
        if (IsShow)
        {
            Language.GetInstance().ChangeLanguage(Language.LanguageList.ZH_CN);
            StartCoroutine(Move(2));
        }
    }

    IEnumerator Move(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        IsShow = false;
    }
}
