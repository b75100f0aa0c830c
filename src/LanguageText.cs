using UnityEngine;
using UnityEngine.UI;

public class LanguageText : MonoBehaviour
{
    public string m_Key;
    private Text m_Text;

    void Awake() 
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        m_Text = GetComponent<Text>();
        // Start must have set m_Text before any language change refreshes this label.
        Language.GetInstance().RegisterELT(this); // 语言为了保证在测试场景中可以直接测试自身的lt文本，所以写在start中
        // Needs InitializeLanguage.instance to exist; setting the flag makes it reapply the
        // language, which refreshes every registered label.
        InitializeLanguage.instance.IsShow = true;
    }

    void OnDestroy()
    {
        // A destroyed label leaves the list, so later language changes refresh only live ones.
        Language.GetInstance().UnregisterLT(this);
    }

    public void onLanguageChanged() 
    {
        m_Text.text = Language.GetInstance().GetTextByKey(m_Key);

    }
}
