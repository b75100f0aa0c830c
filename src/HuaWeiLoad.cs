/*
 * Waits 1.5 seconds of scaled time after Start, then loads the Addressables scene keyed "Start"
 * without keeping its handle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AddressableAssets;
public class HuaWeiLoad : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(LoadingAudio());
    }
    private IEnumerator LoadingAudio()
    {
        yield return new WaitForSeconds(1.5f); 
        Addressables.LoadSceneAsync("Start");
    }
}
