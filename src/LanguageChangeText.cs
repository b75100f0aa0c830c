using UnityEngine;
using UnityEngine.UI;

public class LanguageChangeText : MonoBehaviour
{

    private Text HardText;
    private Text HardText2;

    private string m_Key;
    public static LanguageChangeText instance;
    void Awake()
    {
        instance = this;
        // Set in Awake, which runs before any Start, so LoadScenes.Start can use them.
        HardText = GetComponent<Text>();
        // Both fields refer to the same Text component on this object.
        HardText2 = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CharaText()
    {
       // The label's current text is used as the key, so call this while it still holds the key;
       // afterwards it holds the translation.
       m_Key  = HardText.text;
       HardText2.text = Language.GetInstance().GetTextByKey(m_Key);

    }

}
