/*
 * Passes a native ad view from C# to a Java-side view manager singleton, which adds it to or
 * removes it from the current Unity activity. The activity is looked up once and then cached for
 * later calls.
 */
using UnityEngine;

public class AndroidDemoUtils {
  private static AndroidJavaObject activity;

  public static void ShowView(AndroidJavaObject view) {
    AndroidJavaClass androidClassUnionAdViewManager =
      new AndroidJavaClass("com.qq.e.union.demo.UnionAdViewManager");
    androidClassUnionAdViewManager.CallStatic<AndroidJavaObject>("getInstance").Call("showAdView",
        GetActivity(), view);
  }

  public static void RemoveAdView(AndroidJavaObject view) {
    AndroidJavaClass androidClassUnionAdViewManager =
      new AndroidJavaClass("com.qq.e.union.demo.UnionAdViewManager");
    androidClassUnionAdViewManager.CallStatic<AndroidJavaObject>("getInstance").Call("removeAdView",
        GetActivity(), view);
  }

  /// <summary>
  /// Reads the activity from UnityPlayer on the first call only; later calls return the cached
  /// object without asking UnityPlayer again.
  /// </summary>
  private static AndroidJavaObject GetActivity() {
    if (activity == null) {
      AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    return activity;
  }
}
