/*
 * Attaches and detaches Android ad views on the current Unity activity by calling a Java-side view
 * manager singleton through JNI. Both public methods look up the manager on every call and pass it
 * the activity cached by GetActivity.
 */
using UnityEngine;
 
public class AndroidDemoUtils
{
	private static AndroidJavaObject activity;
 
	public static void ShowView(AndroidJavaObject view)
	{
		AndroidJavaClass unionAdViewManager = new AndroidJavaClass("com.qq.e.union.demo.UnionAdViewManager");
		AndroidJavaObject instance = unionAdViewManager.CallStatic<AndroidJavaObject>("getInstance");
		instance.Call("showAdView", GetActivity(), view );
	}
 
	public static void RemoveAdView(AndroidJavaObject view)
	{
		AndroidJavaClass unionAdViewManager = new AndroidJavaClass("com.qq.e.union.demo.UnionAdViewManager");
		AndroidJavaObject instance = unionAdViewManager.CallStatic<AndroidJavaObject>("getInstance");
		instance.Call("removeAdView", GetActivity(), view);
		
	}
 
	/// <summary>
	/// Reads UnityPlayer.currentActivity once and keeps it in the static field, so later calls
	/// reuse that reference.
	/// </summary>
	private static AndroidJavaObject GetActivity()
	{
		if (activity == null)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		}
		return activity;
	}
}
