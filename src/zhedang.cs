/*
 * Keeps eight cover objects, Zhe01 to Zhe08, in step with eight PlayerPrefs flags. Each
 * Zhe_DangClick method hides one cover and stores its flag as 1, and Start restores the saved
 * state when the scene loads. Update offers two keys that rewrite stored flags without touching
 * the covers, so their effect appears only on the next Start. The public int fields with the same
 * names are separate from the stored keys, and Start never reads them.
 */
using UnityEngine;

public class zhedang : MonoBehaviour
{
   string ZheDang;
   public GameObject Zhe01, Zhe02,Zhe03, Zhe04,Zhe05,Zhe06,Zhe07,Zhe08;
    public int Isimage_jia, Isimage_niao, Isimage_LDL, Isimage_AMJL, Isimage_CML, Isimage_RJL, Isimage_CJL, Isimage_ZTL;
   
    public static zhedang instance;
    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
       

        Debug.Log(PlayerPrefs.GetInt("Isimage_LDL"));
        // The first pass hides each cover whose flag is 1; a key that was never written reads as
        // 0, so that cover is left for the second pass to show.
        if (PlayerPrefs.GetInt("Isimage_jia") == 1)
        {
            Zhe01.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Isimage_niao") == 1)
        {
            Zhe02.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Isimage_LDL") == 1)
        {
            Zhe03.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Isimage_AMJL") == 1)
        {
            Zhe04.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Isimage_CML") == 1)
        {
            Zhe05.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Isimage_RJL") == 1)
        {
            Zhe06.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Isimage_CJL") == 1)
        {
            Zhe07.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Isimage_ZTL") == 1)
        {
            Zhe08.SetActive(false);
        }
        // The second pass shows each cover whose flag is 0; a stored value other than 0 or 1
        // matches neither pass, so that cover keeps its state from the scene.
        if (PlayerPrefs.GetInt("Isimage_jia") == 0)
        {
            Zhe01.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Isimage_niao") == 0)
        {
            Zhe02.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Isimage_LDL") == 0)
        {
            Zhe03.SetActive(true);

        }
        if (PlayerPrefs.GetInt("Isimage_AMJL") == 0)
        {
            Zhe04.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Isimage_CML") == 0)
        {
            Zhe05.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Isimage_RJL") == 0)
        {
            Zhe06.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Isimage_CJL") == 0)
        {
            Zhe07.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Isimage_ZTL") == 0)
        {
            Zhe08.SetActive(true);
        }
        // Reads through the static instance, which Awake set to this component.
        Debug.Log(instance.Zhe03.activeInHierarchy);

    }


    void Update()
    {

        // S resets only the first four flags to 0; the other four keep their stored values.
        if (Input.GetKeyDown(KeyCode.S))
        {
            PlayerPrefs.SetInt("Isimage_jia", 0);
            PlayerPrefs.SetInt("Isimage_niao", 0);
            PlayerPrefs.SetInt("Isimage_LDL", 0);
            PlayerPrefs.SetInt("Isimage_AMJL", 0);
        }

        // X marks all eight flags as 1, so every cover is hidden on the next Start.
        if (Input.GetKeyDown(KeyCode.X))
        {
            PlayerPrefs.SetInt("Isimage_jia", 1);
             PlayerPrefs.SetInt("Isimage_niao", 1);
            PlayerPrefs.SetInt("Isimage_LDL", 1);
            PlayerPrefs.SetInt("Isimage_AMJL", 1);
            PlayerPrefs.SetInt("Isimage_CML", 1);
            PlayerPrefs.SetInt("Isimage_RJL", 1);
            PlayerPrefs.SetInt("Isimage_CJL", 1);
            PlayerPrefs.SetInt("Isimage_ZTL", 1);
        }

    }

    /// <summary>
    /// Hides cover 1 and stores Isimage_jia = 1; the log prints the int field, which this method
    /// does not change.
    /// </summary>
    public void Zhe_DangClickJL()
    {
       
        Zhe01.SetActive(false);
        PlayerPrefs.SetInt("Isimage_jia", 1);
        Debug.Log(Isimage_jia);
    }
    public void Zhe_DangClickZHLN()
    {
        Zhe02.SetActive(false);
        PlayerPrefs.SetInt("Isimage_niao", 1);
    }
    public void Zhe_DangClickLDL()
    {
        Zhe03.SetActive(false);
        PlayerPrefs.SetInt("Isimage_LDL", 1);
    }


    public void Zhe_DangClickAMJL()
    {
        Zhe04.SetActive(false);
        PlayerPrefs.SetInt("Isimage_AMJL", 1);
    }
    public void Zhe_DangClickCML()
    {
        Zhe05.SetActive(false);
        PlayerPrefs.SetInt("Isimage_CML", 1);
    }
    public void Zhe_DangClickRJL()
    {
        Zhe06.SetActive(false);
        PlayerPrefs.SetInt("Isimage_RJL", 1);
    }
    public void Zhe_DangClickCJL()
    {
        Zhe07.SetActive(false);
        PlayerPrefs.SetInt("Isimage_CJL", 1);
    }
    public void Zhe_DangClickZTL()
    {
        Zhe08.SetActive(false);
        PlayerPrefs.SetInt("Isimage_ZTL", 1);
    }
    /// <summary>
    /// Clears only the two int fields; the covers and the stored flags stay as they are.
    /// </summary>
    public void OnClick()
    {
        Isimage_jia = 0;
        Isimage_niao = 0;

    }

}
