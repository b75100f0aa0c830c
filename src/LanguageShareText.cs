using UnityEngine;
using UnityEngine.UI;

public class LanguageShareText : MonoBehaviour
{
    public Text HardText;
    private string m_Key;
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Writes the translation into HardText and returns the key unchanged.
    /// </summary>
    public string Change_Text(string KEY)
    {
        HardText.text = Language.GetInstance().GetTextByKey(KEY);
        return KEY;
    }
}
