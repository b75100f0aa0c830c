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
            // A new Java class handle is created on every call and released, with the activity's, at
            // its end.
            using AndroidJavaClass pluginClass = new AndroidJavaClass("missing.toastplugin.ToastHelper");

            if (pluginClass != null)
            {
                using AndroidJavaObject activity = getActivity();
                pluginClass.CallStatic("showToast", toastMsg, activity, isLong);
            }
        }

        private static AndroidJavaObject getActivity()
        {
            using AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Fetches the activity that hosts the Unity player.
            return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
