using UnityEngine;

/// <summary>
/// Holds string arrays and audio clips set in the Inspector; no logic runs here.
/// </summary>
public class DuoXuan : MonoBehaviour
{
    public string[] wenti;

    public string[] wenti1daan;
    public string[] wenti2daan;
    public string[] wenti3daan;

    public string[] daan1;
    public string[] daan2;
    public string[] daan3;

    public AudioClip[] audioClip;

    // Start is called before the first frame update
    void Start()
    {
        
    }

}
