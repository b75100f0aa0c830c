/*
 * InitSDK initializes the GDT SDK with the app id from Constants.
 */
using Tencent.GDT;
using UnityEngine;
using ToastPlugin;

public sealed class UnionExample : MonoBehaviour
{
    public void InitSDK() {
        GDTSDKManager.Init(Constants.appid);
    }
}
