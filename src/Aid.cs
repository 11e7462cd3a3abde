/*
 * Static bridge from Unity to an Android Java ad plugin. Each public method first checks the
 * platform, then calls a private method that looks up the plugin class and the current activity,
 * and queues a static plugin call on the Android UI thread. Initialize sets a one-time flag.
 * SetCallback and GetCallback only work once that flag is set. The expected order is Initialize,
 * then aidWillLoad, then showDialog, with the background and foreground calls made while the app
 * is paused and resumed.
 */
using UnityEngine;
using System.Collections;

public class Aid : MonoBehaviour
{
	private static AndroidJavaObject _admobPlugin = null;

	/// <summary>
	/// Set only by Initialize and never cleared. It controls whether a callback can be stored or
	/// returned.
	/// </summary>
	private static bool sIsInitialize = false;
	private static IAidCallback sCallback = null;

	private static Aid _instance = null;

	public static Aid Instance {
		get {
			if (_instance == null) {
				_instance = new Aid ();
			}
				
			return _instance;
		}
	}

	private static void _aidWillLoad (bool Ads_Type_popuptext, string aidID)
	{
		// Media code and popup type are set on the calling thread before the controller setup is
		// queued, so the setup runs after both values are set.
		AndroidJavaClass ajc_mainClass = new AndroidJavaClass ("jp.aidad.unityandroidplugin.AndroidActivity");
		ajc_mainClass.CallStatic ("setMediaCode", new object[] {
			aidID
		});

		ajc_mainClass.CallStatic ("setAidPopupType", new object[] {
			Ads_Type_popuptext
		});

		// The player class and activity wrappers are disposed when these using blocks end. The
		// plugin class is not, because the queued runnable still uses it.
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					
				// runOnUiThread only queues the call, so setup happens later on the UI thread, not
				// before this method returns.
				currentActivity.Call ("runOnUiThread", new AndroidJavaRunnable (() => {
					ajc_mainClass.CallStatic ("setUpAidAdController");
				}));
			}
		}

	}

	private static void _aidDidLoad ()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("jp.aidad.unityandroidplugin.AndroidActivity");
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
				currentActivity.Call ("runOnUiThread", new AndroidJavaRunnable (() => {
					unityPlayer.CallStatic ("showAidDialog");
				}));
			}
		}
	}

	private static void _aidDidEnterBackground ()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("jp.aidad.unityandroidplugin.AndroidActivity");
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
				currentActivity.Call ("runOnUiThread", new AndroidJavaRunnable (() => {
					unityPlayer.CallStatic ("aidStopPreloading");
				}));
			}
		}
	}

	private static void _aidWillEnterForeGround ()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("jp.aidad.unityandroidplugin.AndroidActivity");
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
				currentActivity.Call ("runOnUiThread", new AndroidJavaRunnable (() => {
					unityPlayer.CallStatic ("aidStartPreloading");
				}));
			}
		}
	}

	private static void _aidExitbyBackButton ()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("jp.aidad.unityandroidplugin.AndroidActivity");
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {					
				currentActivity.Call ("runOnUiThread", new AndroidJavaRunnable (() => {
					unityPlayer.CallStatic ("backBunttonPressed");
				}));
			}
		}
	}

	private static IEnumerator waitTime(float timer = 5.0f)
	{

		yield return new WaitForSeconds (timer);

	}

	public static void aidExitbyBackButton ()
	{
		// Only the macOS and Windows editors are skipped; every other platform calls into the Java
		// plugin.
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor) {
			_aidExitbyBackButton ();
		}
	}

	public static bool IsInitialize ()
	{
		return sIsInitialize;
	}

	public static void SetCallback (IAidCallback iCallback)
	{
		// A callback passed before Initialize is dropped, not kept for later.
		if (IsInitialize () == false) {
			return;
		}

		sCallback = iCallback;
	}

	public static IAidCallback GetCallback ()
	{
		// Returns null until Initialize has run, so callers must handle null.
		return IsInitialize () ? sCallback : null;
	}

	public static void aidWillLoad(bool Ads_Type_popuptext, string AidID)
	{
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor) {
			_aidWillLoad( Ads_Type_popuptext, AidID);
		}
	}
	public static void showDialog()
	{
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor) {
			_aidDidLoad ();
		}
	}

	public static void aidDidEnterBackground()
	{
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor) {
			_aidDidEnterBackground ();
		}
	}

	public static void aidWillEnterForeGround()
	{
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor) {
			_aidWillEnterForeGround ();
		}
	}

	public static bool Initialize (AidManager iAidManager)
	{
		// Only the first call succeeds; later calls return false, which AidManager uses to discard
		// duplicate managers.
		if (IsInitialize () == true) {
			return false;
		}

		sIsInitialize = true;

		return true;
	}
}
