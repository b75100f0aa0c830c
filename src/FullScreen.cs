using UnityEngine;

public class FullScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("fullScreen》》》》》》》》》fullScreen");
        // Requests full-screen mode once, when this component starts.
        Screen.fullScreen = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
