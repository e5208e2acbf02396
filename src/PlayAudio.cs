/*
 * Plays four named clips as one-shots through the AudioSource on its own object; other scripts
 * reach it through the static self set in Awake.
 */
using UnityEngine;

public class PlayAudio : MonoBehaviour {

	public static PlayAudio self;

	public AudioClip click;
	public AudioClip rocket_launch;
	public AudioClip highScore;
	public AudioClip rocket_dead;

	void Awake(){
		self = this;
	}

	void play(AudioClip clip){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (clip);
	}

	public void play_click(){ play (click); }
	public void play_rocket_launch(){ play (rocket_launch); }
	public void play_highScore(){ play (highScore); }
	public void play_rocket_dead(){ play (rocket_dead); }
}
