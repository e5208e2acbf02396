using UnityEngine;

public class HelpController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The banner ad shows on this screen; the home screen hides it again in Awake.
		XcodeCall.showAdmob();
	}

	void gotoHome(){
		PlayAudio.self.play_click();
		Application.LoadLevel("home");
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("home");
		}
	}
}
