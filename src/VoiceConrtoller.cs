/*
 * Holds the latest microphone level in the static voice_data, which Rocket reads. On each update
 * it draws that level as a smoothed clipped bar and toggles a low-voice alert during the run
 * state.
 */
using UnityEngine;
using System;

public class VoiceConrtoller : RALRENORMonoBehaviour {

    public static Int16 voice_data = 0;
    public GameObject process_in_obj;
    private tk2dClippedSprite process_clip;
    public GameObject voice_alert_obj;
    private int voice_alert_num;
    public GameObject lowVoice_obj;
    public GameObject lowVoice_flag_obj;
    private bool lowVoice_showed;

	// Use this for initialization
	void Start () {
	
        process_clip = process_in_obj.GetComponent<tk2dClippedSprite>();

	}
	
	// Update is called once per frame
	public override void RALRENORUpdate () {

	    Rect cr = process_clip.ClipRect;
       // A value of 26214 maps to a full bar, and each frame moves the height 20% toward the
       // target; for example, 13107 starting from 0 gives 0.1.
       float f = voice_data * 1f/26214f;
        cr.height = cr.height * 0.8f + f * 0.2f;
	    process_clip.ClipRect = cr;
        if (voice_alert_obj.activeSelf)
        {
            if (voice_data > 5000 && Global.game_state == Global.GAME_STATE.run)
            {
                // The counter is not reset on other frames, so loud frames need not be
                // consecutive; after 21 the alert hides, and the low-voice hint never shows again.
                voice_alert_num++;
                if (voice_alert_num > 20)
                {
                    voice_alert_obj.SetActive(false);
                    lowVoice_obj.SetActive(false);
                    lowVoice_flag_obj.SetActive(false);
                    lowVoice_showed = true;
                    voice_alert_num = 0;
                }
            }
        }
        else
        {
            if (voice_data < 5000 && Global.game_state == Global.GAME_STATE.run)
            {
                voice_alert_num++;
                if (voice_alert_num > 50)
                {
                    voice_alert_obj.SetActive(true);
                    lowVoice_flag_obj.SetActive(true);
                    if (!lowVoice_showed)
                    {
                        lowVoice_obj.SetActive(true);
                    }
                    voice_alert_num = 0;
                }
            }
        }

	}

    public void getVoice(string data)
    {
        // Int16.Parse throws on text that is not an integer within range, and during drop the
        // level is forced to 0.
        voice_data = Int16.Parse(data);
        if (Global.game_state == Global.GAME_STATE.drop)
        {
            voice_data = 0;
        }
    }

}
