using System;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

/// <summary>
/// Loads assets through Addressables, by address or by an id of the resource path table.
/// </summary>
public static class ResourceMgr
{
    public static void Load<T>(string key, Action<T> callback)
    {
        Addressables.LoadAssetAsync<T>(key).Completed += (handle) =>
        {
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                callback?.Invoke(handle.Result);
            }
        };
    }

    public static void Load<T>(int resourceId, Action<T> callback)
    {
        Load(ExcelDataManager.Instance.mResourcePathSerialize.GetResourcePathData(resourceId).Path, callback);
    }

    public static void LoadSprite(string key, Action<Sprite> callback)
    {
        Load(key, callback);
    }
}
