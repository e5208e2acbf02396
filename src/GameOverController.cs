/*
 * Drives the game-over screen. It shows this run's score and the stored best, saves a new height
 * or score record through RALRENORPlayerPrefs, and slides three buttons in with staggered bounce
 * tweens. It then reports the score to the native side. Retry, home and Escape each reset time
 * scale to 1 and restore last_game_state before loading another scene.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameOverController : MonoBehaviour {
	public GameObject score_obj;
	public GameObject highScore_obj;
	public GameObject newRecord_obj;

	public GameObject retry_obj;
	private Vector3 retry_pos;
	public GameObject share_obj;
	private Vector3 share_pos;
	public GameObject quit_obj;
	private Vector3 quit_pos;

	// Use this for initialization
	void Start () {
		System.GC.Collect();
		Application.targetFrameRate = Define.frameRate;

		score_obj.SendMessage("setNum", Global.score);
		highScore_obj.SendMessage("setNum", RALRENORPlayerPrefs.GetIntPro("score") );

		if( Global.fly_high_record > RALRENORPlayerPrefs.GetFloatPro("high") ){
			RALRENORPlayerPrefs.SetFloatPro("high", Global.fly_high_record);
		}

		// The comparison uses the best score stored before this run. When it is beaten, the record
		// is saved, the badge is shown and the high-score label, first set from the old value, is
		// overwritten.
		if( Global.score > RALRENORPlayerPrefs.GetIntPro("score") ){
			RALRENORPlayerPrefs.SetIntPro("score", Global.score);
			newRecord_obj.SetActive(true);
			highScore_obj.SendMessage("setNum", Global.score );
		}

		// Start positions are captured so btn_ani can put the buttons back there before tweening,
		// which makes each call replay from the same place.
		retry_pos = retry_obj.transform.position;
		share_pos = share_obj.transform.position;
		quit_pos = quit_obj.transform.position;
		btn_ani();

		XcodeCall.showDuoMeng();
		XcodeCall.submitScore(Global.score);
		XcodeCall.unity_gamecenter_report("HighScore", Global.score);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 1;
			Global.game_state = Global.last_game_state;
			XcodeCall.gameResume();
			Application.LoadLevel("home");
		}
	}

	void btn_ani(){
		retry_obj.transform.position = retry_pos;
		share_obj.transform.position = share_pos;
		quit_obj.transform.position = quit_pos;

		// Delays of 0.3, 0.5 and 0.7 seconds with a 0.3 second duration mean retry lands at 0.6s,
		// share at 0.8s and quit at 1.0s.
		TweenParms tpainting = new TweenParms();
		tpainting.Prop("position",new Vector3(0f,-0.7524615f,9f));
		tpainting.Ease(EaseType.EaseInOutBounce);
		tpainting.Delay(0.3f);
		// On completion, "shakeRotation" is sent by name to this GameObject with the button as its
		// argument, so the button wobbles once it arrives.
		tpainting.OnComplete(this.gameObject, "shakeRotation", retry_obj);
		tpainting.AutoKill(true);
		HOTween.To(retry_obj.transform, 0.3f, tpainting);

		TweenParms tpainting2 = new TweenParms();
		tpainting2.Prop("position",new Vector3(-0.3442669f,-0.7466753f,9f));
		tpainting2.Ease(EaseType.EaseInOutBounce);
		tpainting2.Delay(0.5f);
		tpainting2.OnComplete(this.gameObject, "shakeRotation", share_obj);
		HOTween.To(share_obj.transform, 0.3f, tpainting2);

		TweenParms tpainting3 = new TweenParms();
		tpainting3.Prop("position",new Vector3(0.3320809f, -0.7333339f, 1f));
		tpainting3.Ease(EaseType.EaseInOutBounce);
		tpainting3.Delay(0.7f);
		tpainting3.OnComplete(this.gameObject, "shakeRotation", quit_obj);
		HOTween.To(quit_obj.transform, 0.3f, tpainting3);
	}

	void shakeRotation(GameObject obj){
		iTween.PunchRotation(obj,new Vector3(0f,0f,20f), 0.3f);
	}

	public void gotoRetry(){
		PlayAudio.self.play_click();
		Time.timeScale = 1;
		Global.game_state = Global.last_game_state;
		Application.LoadLevel("loading");
		XcodeCall.gameResume();
	}

	public void gotoHome(){
		PlayAudio.self.play_click();
		Time.timeScale = 1;
		Global.game_state = Global.last_game_state;
		Application.LoadLevel("home");
		XcodeCall.gameResume();
	}
}
