/*
 * Language buttons: Awake publishes this component as UIManager.instance and fetches the Language
 * singleton, which the two handlers then switch between ZH_CN and ZH_TW.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    Language m_el;

    private void Awake()
    {
        instance = this;
       
        m_el = Language.GetInstance();
    }


    public void OnChinese()
    {
        //简体
        m_el.ChangeLanguage(Language.LanguageList.ZH_CN);
      
    }

    public void OnEnglish()
    {
        //繁体
        m_el.ChangeLanguage(Language.LanguageList.ZH_TW);

    }



}
