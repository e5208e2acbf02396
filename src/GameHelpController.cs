/*
 * Lets other scripts show or hide the say-ah object through the static self set in Awake.
 */
using UnityEngine;

public class GameHelpController : MonoBehaviour {

	public static GameHelpController self;

	public GameObject sayAh_obj;

	void Awake(){
		self = this;
	}

	public void showSayAh(){
		sayAh_obj.SetActive (true);
	}

	public void hideSayAh(){
		sayAh_obj.SetActive (false);
	}
}
