/*
 * Each frame it tracks the primary mouse button. On release it converts the pointer to world space
 * and, while the game is running and the point lies below h/2, launches the bullet.
 */
using UnityEngine;

public class tap_controller : RALRENORMonoBehaviour {

	public bool isHoldDown = false;

	// Use this for initialization
	void Start () {

	}

	public override void RALRENORUpdate () {
		Vector3 mousePos = new Vector3(0,0,0);

		bool isMouseDown = false;
		bool isMouseUp = false;

		mousePos = Input.mousePosition;
		isMouseDown = Input.GetMouseButtonDown(0);
		isMouseUp = Input.GetMouseButtonUp(0);

		if(isMouseDown){
			isHoldDown = true;
		}

		if(isMouseUp){
			isHoldDown = false;

			mousePos = Camera.main.ScreenToWorldPoint(mousePos);
			if(Global.game_state == Global.GAME_STATE.run && mousePos.y < Define.h/2){
				BulletController.self.launch();
			}
		}

		if(isHoldDown){
		}
	}
}
