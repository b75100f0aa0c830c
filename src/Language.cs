/*
 * A lazily created singleton holding one key-to-text table for the current language, filled from
 * the loong_Language JSON resource, plus a list of registered LanguageText labels. ChangeLanguage
 * empties the table, reloads it from the column for the chosen language, and then tells every
 * registered label to fetch its text again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Language
{
    public enum LanguageList
    {
        ZH_CN,
        ZH_TW,
    }

    public bool isRegister = false;
    private static Language m_instance;

    /// <summary>
    /// Maps each LanguageData.Key to its text in the current language.
    /// </summary>
    private Dictionary<string, string> m_dic_elt;
    private List<LanguageText> m_List_elt;

    private LanguageList m_currentLanguage = LanguageList.ZH_CN;

    public static Language GetInstance() 
    {
        if (m_instance == null)
        {
            m_instance = new Language();
        }
        return m_instance;
    }

    private Language() 
    {
        m_dic_elt = new Dictionary<string, string>();
        m_List_elt = new List<LanguageText>();

        // Runs while no label can have registered yet, so the notify call that follows has no
        // labels to reach.
        LoadLanguage();
        onLanguageChanged();
    }

    public void RegisterELT(LanguageText elt) 
    {
        m_List_elt.Add(elt);
    }

    public void UnregisterLT(LanguageText elt) 
    {
        m_List_elt.Remove(elt);
    }

    public void ChangeLanguage(LanguageList ll) 
    {
        m_currentLanguage = ll;
        // Emptying the table first means no text from the previous language is left behind.
        m_dic_elt.Clear();
        LoadLanguage();
        onLanguageChanged();
    }

    public void onLanguageChanged() 
    {
        for (int i = 0; i < m_List_elt.Count; i++)
        {

        }
        foreach (LanguageText l in m_List_elt) 
        {
            l.onLanguageChanged();
        }
    }

    public string GetTextByKey(string key) 
    {
        if (!m_dic_elt.ContainsKey(key)) 
        {
            Debug.LogError("!m_dic_elt.ContainsKey:" + key);
            // A missing key is logged and returned as it is, so a label with key "Start" that is
            // not in the table shows "Start".
            return key;
        }
        return m_dic_elt[key];
    }

    public void LoadLanguage() 
    {
        switch (m_currentLanguage) 
        {
            // Both cases parse the same resource and differ only in which column they copy.
            case LanguageList.ZH_CN:
                List<LanguageData> tempListCN = JsonToObject.JsonToObject_ByJsonContent<LanguageData>((Resources.Load("loong_Language") as TextAsset).text);
                for (int i =0;i< tempListCN.Count;i++)
                {
                    // Writing through the indexer means a repeated key overwrites the earlier row
                    // instead of throwing.
                    m_dic_elt[tempListCN[i].Key] = tempListCN[i].ZH_CN;
                }
                break;
            case LanguageList.ZH_TW:
                List<LanguageData> tempListTW = JsonToObject.JsonToObject_ByJsonContent<LanguageData>((Resources.Load("loong_Language") as TextAsset).text);
                for (int i = 0; i < tempListTW.Count; i++)
                {
                    m_dic_elt[tempListTW[i].Key] = tempListTW[i].ZH_TW;
                }
                break;
        }

    }
}
