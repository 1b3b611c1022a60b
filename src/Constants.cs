using UnityEngine;
 
/// <summary>
/// These ids are passed to the ad SDK as they are. Only bannerPosId and tagForLog are read by
/// BannerExample.
/// </summary>
public class Constants
{
	public static string appid = "YOUR_APP_ID";
	public static string bannerPosId = "YOUR_BANNER_POS_ID"; // banner 广告位 id
	public static string intersititialNoVideoPosId = "YOUR_INTERSTITIAL_NO_VIDEO_POS_ID"; // 暖场 插屏没有视频广告 id
	public static string intersititialVideoPosId = "YOUR_INTERSTITIAL_VIDEO_POS_ID"; // 插屏视频广告 id
	public static string intersititialFullScreenVideoPosId = "YOUR_INTERSTITIAL_VIDEO_POS_ID"; // 插屏全屏视频广告 id
	public static string rewardVideoPosId = "YOUR_REWARD_VIDEO_POS_ID"; // 激励视频 广告位 id
	public static string nativeExpressPosId = "YOUR_NATIVE_EXPRESS_POS_ID"; // 返回内嵌自渲染广告 广告位 id
	public static string nativeExpressVideoPosId = "YOUR_NATIVE_EXPRESS_VIDEO_POS_ID"; // 返回内嵌自渲染广告 广告位 id，大图视频广告样式
 
	/// <summary>
	/// Tag on every banner callback log line, for filtering the log.
	/// </summary>
	public static string tagForLog = "GDT_UNITY_LOG"; // 打印广告回调日志的 tag
}
