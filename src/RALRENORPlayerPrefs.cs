/*
 * Passes int and float reads and writes straight to PlayerPrefs under the same key, so unset keys
 * give PlayerPrefs' defaults.
 */
using UnityEngine;

public class RALRENORPlayerPrefs {

	public static int GetIntPro(string key){
		return PlayerPrefs.GetInt (key);
	}

	public static void SetIntPro(string key, int value){
		PlayerPrefs.SetInt (key, value);
	}

	public static float GetFloatPro(string key){
		return PlayerPrefs.GetFloat (key);
	}

	public static void SetFloatPro(string key, float value){
		PlayerPrefs.SetFloat (key, value);
	}
}
