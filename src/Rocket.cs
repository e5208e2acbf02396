/*
 * Drives the player rocket. Each RALRENORUpdate steers it sideways from device tilt, turns the
 * microphone level in VoiceConrtoller.voice_data into climb speed and height, and advances the
 * game state from that level. Awake sets the timer state, and GameIntoReady, GameIntoRun and the
 * voice checks move the game through ready, run and drop. A "bird" trigger or a long quiet spell
 * plays a two-second sequence and then loads the gameover scene.
 */
using UnityEngine;

public class Rocket : RALRENORMonoBehaviour
{
    private Transform _transform;

    public static Rocket self;

    private float acc = 0;
    private float speed;
    private float dis;
    private float energy;
    private int limit_count;

    public GameObject rocketLaunch_prefab;
    private GameObject rocketLaunch_obj;
    public GameObject high_score_prefab;
    private GameObject high_score_obj;
    private float maxFlyHigh;
    public GameObject rocket_fire_obj;
    public GameObject rocketDead_obj;
    public GameObject rocket_obj;

    private bool isdead;

	// Use this for initialization
	void Awake ()
	{
	    // Static handle so other scripts can reach this instance; if several exist, the last one
	    // to run Awake is kept.
	    self = this;
        Global.game_state = Global.GAME_STATE.timer;
        maxFlyHigh = RALRENORPlayerPrefs.GetFloatPro("high");

	}

    private void Start()
    {
        Global.fly_high = 0;
        _transform = transform;
    }
    void updateX()
    {
        if (Global.game_state != Global.GAME_STATE.run)
        {
            return;
        }
        float inputX = Input.acceleration.x;
        Vector3 po = _transform.position;
        // A tilt of 0.5 moves x by 1500 * pixelToPos per second, and x is then clamped to
        // [-Define.w, Define.w].
        float nowX = po.x + inputX * Define.pixelToPos * Time.deltaTime * 3000;
        if (nowX < -Define.w)
        {
            nowX = -Define.w;
        }
        if (nowX > Define.w)
        {
            nowX = Define.w;
        }
        po.x = nowX;
        _transform.position = po;

    }

    void updateFly()
    {
        if (Global.game_state == Global.GAME_STATE.run||Global.game_state== Global.GAME_STATE.drop)
        {
            float tacc = 0;
            energy = VoiceConrtoller.voice_data;
            // Levels of 1000 or less give no thrust, so gravity of 9 slows the rocket; a level of
            // 3000 gives acc 15, and speed rises 6 per second.
            if (energy > 1000)
            {
                tacc = energy;

            }
            acc = tacc/200f;
            speed += (acc - 9) * Time.deltaTime;
            if (speed < 0)
            {
                speed = 0;
            }
            if (speed > 80)
            {
                speed = 80;
            }
            dis = speed * Time.deltaTime;
            // At the speed cap of 80, height grows by 2 per second, and score is the height
            // truncated to an int.
            Global.fly_high += dis / 40;
            Global.fly_high_record = Global.fly_high;
            Global.score = (int)Global.fly_high;
        }
        
        

    }



    void updateEffect()
    {
        if (rocketLaunch_obj != null)
        {
            if (rocketLaunch_obj.transform.position.y < Define.h * 1.5f)
            {
                Destroy(rocketLaunch_obj);
                rocketLaunch_obj = null;
            }
        }


    }




    void updateGameStateWithVoice()
    {
        
        switch (Global.game_state)
        {

            case Global.GAME_STATE.ready:
                // In ready, frames louder than 7000 are counted without resetting on quiet frames,
                // so the 21st loud frame launches the rocket.
                if (VoiceConrtoller.voice_data > 7000)
                {
                    limit_count++;
                }
                if (limit_count > 20)
                {
                    limit_count = 0;
                    GameIntoRun();
                }
                // Re-creates the launch effect whenever none exists while waiting.
                if (rocketLaunch_obj == null)
                {
                    rocketLaunch_obj = Instantiate(rocketLaunch_prefab) as GameObject;
                }
                break;
            case Global.GAME_STATE.run:
                // In run, only an unbroken run of 21 frames under 4000 counts, because any louder
                // frame resets the counter; after that the rocket falls.
                if (VoiceConrtoller.voice_data < 4000)
                {
                    limit_count++;
                }
                else
                {
                    limit_count = 0;
                }
                if (limit_count > 20)
                {
                    limit_count = 0;
                    // The state is set before the coroutine starts, so this branch is not entered
                    // again while the drop plays.
                    Global.game_state = Global.GAME_STATE.drop;
                    StartCoroutine(dropProgess());
                }

                break;
        }
    }


    
    public void GameIntoReady()
    {
        GameHelpController.self.showSayAh();
        Global.game_state = Global.GAME_STATE.ready;
    }

    public void GameIntoRun()
    {
        GameHelpController.self.hideSayAh();
        Global.game_state = Global.GAME_STATE.run;
        PlayAudio.self.play_rocket_launch();
        rocket_fire_obj.SetActive(true);
    }

    public void GameIntoDrop()
    {
        Global.game_state = Global.GAME_STATE.drop;
    }

    public void GameIntoOver()
    {
        // The new scene loads, and the state is then marked as ended.
        Application.LoadLevel("gameover");
        Global.game_state = Global.GAME_STATE.end;
    }

    public override void RALRENORUpdate()
    {

            updateX();

            updateFly();

        updateGameStateWithVoice();

    }
    void OnCollisionEnter(Collision col)
    {
        //碰触到物体时
        Debug.Log(col.gameObject.tag);
    }
    
    void OnCollisionStay(Collision col)
    {
    }
    
    void OnCollisionExit(Collision col)
    {
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("rocket:"+other.tag+","+Time.frameCount);
        if (other.tag == "bird")
        {
            // isdead keeps a second bird contact from starting another death sequence.
            if (isdead)
            {
                return;
            }
            isdead = true;
            StartCoroutine(deadProgess());
        }
        if (other.tag == "highscore")
        {
            // The marker is created once, since high_score_obj is never cleared and later
            // highscore triggers are skipped.
            if (high_score_obj == null)
            {
                PlayAudio.self.play_highScore();
                high_score_obj = Instantiate(high_score_prefab) as GameObject;
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
    }
    
    void OnTriggerExit(Collider other)
    {
    }

    private System.Collections.IEnumerator deadProgess()
    {
        rocketDead_obj.SetActive(true);
        rocket_obj.SetActive(false);
        rocket_fire_obj.SetActive(false);
        PlayAudio.self.play_rocket_dead();
        // Waits two seconds with the wreck shown before going to gameover.
        yield return new WaitForSeconds(2);
        GameIntoOver();

    }

    private System.Collections.IEnumerator dropProgess()
    {
        rocket_fire_obj.SetActive(false);
        // Shakes the rocket body for two seconds, matching the wait below, with a wider shake
        // horizontally than vertically.
        iTween.ShakePosition(rocket_obj, new Vector3(Define.w / 7f, Define.w / 20f, 0), 2);
        yield return new WaitForSeconds(2);
        GameIntoOver();

    }
}
