/*
 * Persistent component that registers itself with Aid, starts the ad load, and later shows the
 * dialog. It also relays app pause and resume to Aid. Its other methods update a status string and
 * pass callback JSON on to the callback registered with Aid.
 */
using UnityEngine;
using System.Collections;

public class AidManager : MonoBehaviour
{
    public bool Ads_Type_popuptext;
    public string AidID;
    public static bool AIDInitDone;

    public static string messInfo = "Aid Status: ";

	private void Awake()
	{
		// A false result means a manager already initialized Aid, so this duplicate deactivates
		// and destroys itself before DontDestroyOnLoad is reached.
		if (Aid.Initialize(this) == false) {
			gameObject.SetActive(false);
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);
	}

	private void Start()
	{
        StartCoroutine("startAID");
	}

    IEnumerator startAID()
    {
        Aid.aidWillLoad(Ads_Type_popuptext, AidID);
        // Waits two seconds after the load request before setting AIDInitDone and showing the
        // dialog.
        yield return new WaitForSeconds(2.0f);
        AIDInitDone = true;
        Aid.showDialog();
    }
		

	void OnApplicationPause(bool isGoToBackGround)
	{

		if (isGoToBackGround) {
			Debug.Log ("Ad did enter background");
            Aid.aidDidEnterBackground();

		} else {
			Debug.Log ("Ad did become active");
			// Resume is only sent on Android, while the pause call is filtered only by Aid's
			// editor check.
			if (Application.platform == RuntimePlatform.Android) {
				Aid.aidWillEnterForeGround ();
			}
		}

	}

	void aidDidOpenDialog()
	{
		messInfo = "Aid Status: Ad did Open Dialog";

	}

	void aidButtonClosePressed()
	{
		messInfo = "Aid Status: Ad did Closed Dialog";

	}

	void aidGoToDetail()
	{
		messInfo = "Aid Status: Ad go detail";
	}

	/// <summary>
	/// Passes the JSON string unchanged to the callback from Aid.GetCallback, or logs and returns
	/// when none is available.
	/// </summary>
	void AidCallback(string iJsonParameters)
	{
		Debug.Log ("AidCallback start");
		IAidCallback callback = Aid.GetCallback ();
		if (callback == null) {
			Debug.Log ("aAidCallback is null");
			Debug.Log ("aAidCallback has not been set. Please set in Aid.SetCallback().");
			return;
		}

		Debug.Log ("iJsonParameters=" + iJsonParameters);
		callback.CallbackAction(iJsonParameters);
	}

}
