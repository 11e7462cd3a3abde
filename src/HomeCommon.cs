/*
 * Starts home background music 1 and maps three buttons to the stage select, help and info scenes,
 * each playing menu sound 2 before loading.
 */
using UnityEngine;

public class HomeCommon : MonoBehaviour
{

	public GameObject btn1;
	public GameObject btn2;
	public GameObject btn3;
	private MyAppCommon myAppCommon;

	// Use this for initialization
	void Start ()
	{
		myAppCommon = MyAppCommon.m_instance;
		myAppCommon.myAudioPlayManager.playBackMusic(1);
	}
	
	// Update is called once per frame
	void Update ()
	{


	
	}
	
	/// <summary>
	/// Relies on Start having cached myAppCommon.
	/// </summary>
	public  void onBtn1 (){
		myAppCommon.myAudioPlayManager.playMenuSe(2);
		Application.LoadLevel("SelectStageScene");
	}
	
	public  void onBtn2 (){
		myAppCommon.myAudioPlayManager.playMenuSe(2);
		Application.LoadLevel("HelpScene");
	}
	
	public  void onBtn3 (){
		myAppCommon.myAudioPlayManager.playMenuSe(2);
		Application.LoadLevel("InfoScene");
	}
}
