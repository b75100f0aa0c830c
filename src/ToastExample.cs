/*
 * Shows a fixed short Android toast whenever Toast is called.
 */
using UnityEngine;
using ToastPlugin;

public class ToastExample : MonoBehaviour {
    // Use this for initialization
    void Start () {
    }

    public void Toast() {
        ToastHelper.ShowToast("This is a Toast");
    }
}
