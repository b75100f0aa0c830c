using UnityEngine;
using UnityEngine.UI;

public class LanguageTextManager : MonoBehaviour
{
    public Text HardText;

    // Start is called before the first frame update
    void Start()
    {
        HardText = GetComponent<Text>();
    }

    /// <summary>
    /// Writes the translation into HardText and returns the key unchanged; Start must already have
    /// run.
    /// </summary>
    public string Change_Text( string  KEYs) 
    {
        Debug.Log(HardText);
        HardText.text = Language.GetInstance().GetTextByKey(KEYs);
        return KEYs;
    }
}
