/*
 * Drives eight Text fields that are set in the inspector, in two groups of four. Each method looks
 * up its key in the Language table, writes the result to one matching field, and returns the key
 * unchanged. The Change_Texts methods also write the same log line, while the Duo_ methods do not.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageToggle : MonoBehaviour
{
    public Text HardText0;
    public Text HardText1;
    public Text HardText2;
    public Text HardText3;

    public Text Duo_HardText0;
    public Text Duo_HardText1;
    public Text Duo_HardText2;
    public Text Duo_HardText3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public string Change_Texts0(string KEYs)
    {
        Debug.Log("Hard01");
        // If the key is missing, Language returns the key itself, so the raw key appears on
        // screen. A field left unassigned throws here.
        HardText0.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }
    public string Change_Texts1(string KEYs)
    {
        Debug.Log("Hard01");
        HardText1.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }
    public string Change_Texts2(string KEYs)
    {
        Debug.Log("Hard01");
        HardText2.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }
    public string Change_Texts3(string KEYs)
    {
        Debug.Log("Hard01");
        HardText3.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }


    /// <summary>
    /// Works like Change_Texts0 but targets the Duo_ field group and writes no log line.
    /// </summary>
    public string Duo_Change_Texts0(string KEYs)
    {
        Duo_HardText0.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }
    public string Duo_Change_Texts1(string KEYs)
    {
        Duo_HardText1.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }
    public string Duo_Change_Texts2(string KEYs)
    {
        Duo_HardText2.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }
    public string Duo_Change_Texts3(string KEYs)
    {
        Duo_HardText3.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }

}
