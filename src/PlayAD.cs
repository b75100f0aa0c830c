/*
 * Holds two buttons and two flags and exposes the last-awakened instance statically;
 * KongLongGuAD.OnRewarded clears both flags after each reward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlayAD : MonoBehaviour
{
    public string namestr;
    public Button Lingqu_Btn;
    public Button DaTi_Btn;
    public bool Lingqu_Bool;
    public bool DaTi_Bool;

    public static PlayAD instance;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }
}
