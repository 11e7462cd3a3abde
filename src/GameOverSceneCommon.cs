using UnityEngine;


/// <summary>
/// Root of the game-over screen. Its backdrop child calls onTouchBack when tapped.
/// </summary>
public class GameOverSceneCommon : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		MyAppCommon myApp = MyAppCommon.m_instance;
		// Starts background track 4 when the screen appears.
		myApp.myAudioPlayManager.playBackMusic(4);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void onTouchBack ()
	{
		GameCommon gameCommon = GameCommon.m_instance ;
		
		//空間を進む
		gameCommon.initStartStage();	
		// Re-enables the command key collider so play input works again in the restarted stage.
		gameCommon.commandKeyView.GetComponent<BoxCollider2D>().enabled = true;
		//このオブジェクトを破棄する
		Destroy (this.gameObject);

	}
}
