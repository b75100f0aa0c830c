using UnityEngine;

namespace ToastPlugin
{
    public static class ToastHelper
    {
        /// <summary>
        /// Calls the plugin's static showToast with the current activity. This works only in an
        /// Android player.
        /// </summary>
        public static void ShowToast(string toastMsg, bool isLong = false)
        {
            // A new Java class handle is created on every call.
            AndroidJavaClass pluginClass = new AndroidJavaClass("missing.toastplugin.ToastHelper");

            if (pluginClass != null)
            {
                pluginClass.CallStatic("showToast", toastMsg, getActivity(), isLong);
            }
        }

        private static AndroidJavaObject getActivity()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Fetches the activity that hosts the Unity player.
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            return currentActivity;
        }
    }
}
