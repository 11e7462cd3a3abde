/*
 * Keeps one object alive across scene loads that owns the shared managers, which other scripts
 * reach through the static instance. Awake builds and initializes the managers once. Start sets
 * the banner ad options and preloads an interstitial ad.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class MyAppCommon : MonoBehaviour
{
	public static MyAppCommon m_instance { get; set; }
	public EventSaveDataManager eventSaveDataManager { get; set; }
	public MainEventDataManager mainEventDataManager { get; set; }
	public ItemNewDataManager itemNewDataManager { get; set; }
	public MyAudioPlayManager myAudioPlayManager { get; set; }
	public XmlDataManager xmlDataManager { get; set; }
	/// <summary>
	/// Stage number set by the stage select and ending screens before they load the game scene.
	/// </summary>
	public int selectStageNo;

	void Start()
	{
		ADGUnitySDK.IOSLocationID = "YOUR_ADG_LOCATION_ID";
		ADGUnitySDK.AndroidLocationID = "YOUR_ADG_LOCATION_ID";
		ADGUnitySDK.AdType = "SP";
		ADGUnitySDK.X = 0;
		ADGUnitySDK.Y = 0;
		ADGUnitySDK.Horizontal = "CENTER";
		ADGUnitySDK.Vertical = "BOTTOM";
		ADGUnitySDK.Margin = new int[]{ 0, 10, 0, 0 };
		ADGUnitySDK.MessageObjName = string.Empty;
		ADGUnitySDK.initADG();

		NendAdInterstitial.Instance.Load ("YOUR_NEND_API_KEY", "YOUR_NEND_SPOT_ID");
	}

	void Update(){
	}

	void Awake ()
	{
		// The first instance claims the static slot and is kept across scenes. Any later copy,
		// such as one in a reloaded scene, destroys itself, so the managers are built only once.
		if (m_instance == null) {
			m_instance = this;
			//ゲームオブジェクトを破棄しない
			DontDestroyOnLoad(gameObject);
		
				eventSaveDataManager = new EventSaveDataManager();
				eventSaveDataManager.initData ();

				mainEventDataManager = new MainEventDataManager();
				mainEventDataManager.initList();

				itemNewDataManager = new ItemNewDataManager();
				itemNewDataManager.initList();

				myAudioPlayManager = new MyAudioPlayManager ();
				myAudioPlayManager.initManager (gameObject);

				xmlDataManager = new XmlDataManager ();
				xmlDataManager.initList();

			
		
		} else {
			Destroy (gameObject);
		}
	}
}
