using UnityEngine;

public class CommandKey : MonoBehaviour
{
	public GameObject uiCamera;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDrag()
	{
		Vector2 mouse_point;
		// The drag vector is the touch point relative to this key in world units, which sets the
		// direction and size of the input.
		mouse_point = uiCamera.camera.ScreenToWorldPoint (Input.mousePosition);

		//タッチ位置とオブジェクト位置の差分
		Vector2 dragVector = new Vector2 (mouse_point.x - this.transform.position.x, mouse_point.y - this.transform.position.y);

		//入力値を送る
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.changeCommandKey (dragVector);
	}


	/// <summary>
	/// Releasing the key stops the movement command.
	/// </summary>
	void OnMouseUp()
	{
		//コマンドキーを離す
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.endCommandKey ();
	}
}
