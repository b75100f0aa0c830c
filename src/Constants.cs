/// <summary>
/// Holds the app id and the ad position ids read by the ad examples, plus the log tag they all
/// share; the full-screen interstitial id has the same value as the video interstitial id.
/// </summary>
public class Constants  {
  public static string appid = "YOUR_APP_ID";
  public static string bannerPosId = "YOUR_BANNER_POS_ID";
  public static string intersititialNoVideoPosId = "YOUR_INTERSTITIAL_NO_VIDEO_POS_ID";
  public static string intersititialVideoPosId = "YOUR_INTERSTITIAL_VIDEO_POS_ID";
  public static string intersititialFullScreenVideoPosId = "YOUR_INTERSTITIAL_VIDEO_POS_ID";
  public static string rewardVideoPosId = "YOUR_REWARD_VIDEO_POS_ID";
  public static string nativeExpressPosId = "YOUR_NATIVE_EXPRESS_POS_ID";
  public static string nativeExpressVideoPosId = "YOUR_NATIVE_EXPRESS_VIDEO_POS_ID";
  public static string tagForLog = "GDT_UNITY_LOG";
}
