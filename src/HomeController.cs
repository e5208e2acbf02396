/*
 * Drives the home screen. It picks one of five scene layers from the saved now_scene index, shows
 * the lock overlay when needed, animates the buttons and lets the player cycle scenes. A scene
 * change runs in two steps: changeLeft and changeRiget move the index and play the first
 * magic-layer tweener, then magic_up swaps the visible layer, rebuilds the clouds and plays the
 * second tweener. Navigation handlers write now_scene to PlayerPrefs before loading a scene, so
 * Start can restore it.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class HomeController : MonoBehaviour {

	public GameObject title_obj;
	public GameObject[] layer;
	public GameObject lock_layer_obj;

	public GameObject magic_layer_obj;
	/// <summary>
	/// Filled from the HOTweenComponent in Start; magic_down and magic_up index it at 0 and 1, so
	/// at least two tweeners must exist.
	/// </summary>
	private static List<Tweener> magic_layer_tweeners;

	public GameObject cloud_layer_obj;

	public GameObject how_btn_obj;
	private Vector3 how_pos;
	public GameObject more_btn_obj;
	private Vector3 more_pos;
	public GameObject share_btn_obj;
	private Vector3 share_pos;

	public GameObject googleicon;

	private bool isUnlock;

	public static HomeController self;

	void Awake(){
		self = this;
		XcodeCall.hideAdmob ();
		Global.game_state = Global.GAME_STATE.run;
		// Runs before Start, so isUnlock is already true and the lock overlay is hidden before
		// layers are chosen.
		unlock ("");
		if (XcodeCall.isFirst == 1) {
			XcodeCall.isFirst = 0;
			XcodeCall.openFirstFullAd ();
		}
	}

	void loginGoogle(string str){
		// Zeroes only the red channel of the icon tint; a white (1,1,1) sprite becomes (0,1,1).
		Color tempColor = googleicon.GetComponent<tk2dSprite>().color;
		tempColor.r = 0;
		googleicon.GetComponent<tk2dSprite>().color = tempColor;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)) {
			Debug.Log ("********************back");
			XcodeCall.appQuit ();
		}
	}

	// Use this for initialization
	void Start () {
		// On the first launch the flag is stored and home is reloaded, but execution continues
		// past the LoadLevel call, so the rest of Start still runs.
		if( PlayerPrefs.GetInt("isFirst") != 1 ){
			Debug.Log ("*****isfirst");
			PlayerPrefs.SetInt("isFirst", 1);
			Application.LoadLevel("home");
		}

		System.GC.Collect();
		Application.targetFrameRate = Define.frameRate;

		HOTweenComponent hoTweenComponent = magic_layer_obj.GetComponent<HOTweenComponent>();
		if(hoTweenComponent != null)
		{
			magic_layer_tweeners = hoTweenComponent.generatedTweeners;
		}
		
		Global.now_scene = PlayerPrefs.GetInt("now_scene");

		// Out-of-range saved values fall back to scene 0; 0 to 4 matches the modulo 5 used when
		// cycling, so layer needs at least five entries.
		if( Global.now_scene < 0 || Global.now_scene > 4 ){
			Global.now_scene = 0;
		}

		for(int i = 0; i < layer.Length; i++){
			layer[i].SetActive(false);
		}

		layer [Global.now_scene].SetActive (true);

		// Forcing scene_unlock to 1 makes the check below always set isUnlock.
		RALRENORPlayerPrefs.SetIntPro("scene_unlock",1);		//	all scenes are unlock

		if( RALRENORPlayerPrefs.GetIntPro("scene_unlock") == 1){
			isUnlock = true;
		}

		// Scene 0 never shows the lock; other scenes show it only while isUnlock is false.
		if (Global.now_scene != 0) {
			if (isUnlock) {
				lock_layer_obj.SetActive (false);
			} else {
				lock_layer_obj.SetActive (true);
			}
		} else {
			lock_layer_obj.SetActive (false);
		}

		how_pos = how_btn_obj.transform.position;
		share_pos = share_btn_obj.transform.position;
		more_pos = more_btn_obj.transform.position;
		btn_ani ();
	}

	void btn_ani(){
		how_btn_obj.transform.position = how_pos;
		share_btn_obj.transform.position = share_pos;
		more_btn_obj.transform.position = more_pos;

		// Same staggered bounce as the game-over screen: how lands at 0.6s, more at 0.8s and share
		// at 1.0s, each then shaken through shakeRotation.
		TweenParms tpainting = new TweenParms();
		tpainting.Prop("position",new Vector3(0f,-0.7223068f,9f));
		tpainting.Ease(EaseType.EaseInOutBounce);
		tpainting.Delay(0.3f);
		tpainting.OnComplete(this.gameObject, "shakeRotation", how_btn_obj);
		HOTween.To(how_btn_obj.transform, 0.3f, tpainting);

		TweenParms tpainting2 = new TweenParms();
		tpainting2.Prop("position",new Vector3(-0.3556326f,-0.7574976f,9f));
		tpainting2.Ease(EaseType.EaseInOutBounce);
		tpainting2.Delay(0.5f);
		tpainting2.OnComplete(this.gameObject, "shakeRotation", more_btn_obj);
		HOTween.To(more_btn_obj.transform, 0.3f, tpainting2);

		TweenParms tpainting3 = new TweenParms();
		tpainting3.Prop("position",new Vector3(0.3277267f, -0.789215f, 9f));
		tpainting3.Ease(EaseType.EaseInOutBounce);
		tpainting3.Delay(0.7f);
		tpainting3.OnComplete(this.gameObject, "shakeRotation", share_btn_obj);
		HOTween.To(share_btn_obj.transform, 0.3f, tpainting3);
	}

	void gotoGame(){
		// Starting a locked non-zero scene is refused, and nothing is saved or played.
		if (Global.now_scene != 0 && !isUnlock)
			return;

		PlayerPrefs.SetInt ("now_scene", Global.now_scene);
		Application.LoadLevel ("loading");
		PlayAudio.self.play_click ();
	}

	void gotoMore(){
		PlayerPrefs.SetInt ("now_scene", Global.now_scene);
		Application.LoadLevel ("more");
		PlayAudio.self.play_click ();
	}

	void gotoHelp(){
		PlayerPrefs.SetInt ("now_scene", Global.now_scene);
		Application.LoadLevel ("help");
		PlayAudio.self.play_click ();
	}

	void gotoShareGame(){
		PlayAudio.self.play_click();
		XcodeCall.rate ();
	}

	void openGoogle(){
		PlayAudio.self.play_click();
		XcodeCall.openGoogle ();
	}

	void openGoogleLeaderboard(){
		PlayAudio.self.play_click();
		XcodeCall.openGoogleLeaderboard ();
	}
	
	void changeLeft() {
		PlayAudio.self.play_click ();
		// Adding 5 before the modulo keeps the result non-negative: from 0, (0 - 1 + 5) % 5 = 4
		// wraps to the last scene.
		Global.now_scene = (Global.now_scene - 1 + 5) % 5;
		magic_down ();
	}

	void changeRiget() {
		PlayAudio.self.play_click ();
		// From 4, (4 + 1) % 5 = 0 wraps to the first scene.
		Global.now_scene = (Global.now_scene + 1) % 5;
		magic_down ();
	}

	void magic_down() {
		// Rewind before Play restarts the tween from its beginning even after it has already
		// completed.
		magic_layer_tweeners [0].Rewind ();
		magic_layer_tweeners [0].Play ();
	}

	void magic_up() {
		for (int i = 0; i < layer.Length; i++) {
			layer [i].SetActive (false);
		}

		if (Global.now_scene != 0) {
			if (isUnlock) {
				lock_layer_obj.SetActive (false);
			} else {
				lock_layer_obj.SetActive (true);
			}
		} else {
			lock_layer_obj.SetActive (false);
		}

		// The cloud layer is cleared and repopulated by message, so the new scene starts with
		// fresh clouds.
		cloud_layer_obj.SendMessage ("cleanAll");
		cloud_layer_obj.SendMessage ("initCloud");

		layer [Global.now_scene].SetActive (true);

		magic_layer_tweeners [1].Rewind ();
		magic_layer_tweeners [1].Play ();

		btn_ani ();
	}

	/// <summary>
	/// Persists the unlock flag and hides the overlay; the string argument is not read.
	/// </summary>
	void unlock(string str){
		RALRENORPlayerPrefs.SetIntPro ("scene_unlock", 1);
		isUnlock = true;
		lock_layer_obj.SetActive (false);
	}

	void shakeRotation(GameObject obj){
		iTween.PunchRotation (obj, new Vector3 (0f, 0f, 20f), 0.3f);
	}

	void change_language(){
		PlayAudio.self.play_click ();

		PlayerPrefs.SetInt ("now_scene", Global.now_scene);

		string lan = PlayerPrefs.GetString ("language");
		// An empty value is written as EN here, but because "" is not "EN" the else branch writes
		// EN again. Net effect: EN becomes CN, and anything else becomes EN before home reloads.
		if (lan == string.Empty) {
			PlayerPrefs.SetString ("language", "EN");
		}
		if (lan == "EN") {
			PlayerPrefs.SetString ("language", "CN");
		} else {
			PlayerPrefs.SetString ("language", "EN");
		}
		Application.LoadLevel ("home");
	}
}
