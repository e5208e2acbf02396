/*
 * Handles the "more" screen. It shows a banner ad on Awake and returns home on Escape. Buttons
 * forward to native leaderboard, feedback, review and more-games calls, or load the about and home
 * scenes; all but gotoReview play a click first.
 */
using UnityEngine;

public class MoreController : MonoBehaviour {
	void Awake(){
		XcodeCall.showAdmob ();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("home");
		}
	}

	public void gotoGameCenter(){
		PlayAudio.self.play_click ();
		XcodeCall.unity_gamecenter_openleaderboard ("HighScore");
	}

	public void gotoFeedBack(){
		PlayAudio.self.play_click ();
		XcodeCall.showFeedBack ();
	}

	public void gotoAbout(){
		PlayAudio.self.play_click ();
		Application.LoadLevel ("about");
	}

	public void gotoHome(){
		PlayAudio.self.play_click ();
		Application.LoadLevel ("home");
	}

	public void gotoReview(){
		XcodeCall.review();
	}

	void moreGame() {
		PlayAudio.self.play_click ();
		XcodeCall.moreGame();
	}
}
