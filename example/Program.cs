// The start: does the host's part. It lays out each scene in code (art is left blank), opens home and
// plays frames from the user's actions on standard input, one a line (see the README).
using System;
using System.Collections.Generic;
using System.IO;
using Holoville.HOTween;
using UnityEngine;

public class Program
{
	public static void Main()
	{
		start();
		play(Console.In);
	}

	/// <summary>
	/// Main belongs to Program, so the static constructor has already filled Engine.scenes when
	/// this load looks up home; loading runs the home lambda and then wakes every component.
	/// </summary>
	public static void start() { Engine.load("home"); }

	public static void play(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null) {
			// Anything after # is dropped, and the rest is split on single spaces with empty
			// pieces removed, so 'wait  3 # pause' gives [wait, 3].
			string[] a = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				// A blank or comment-only line gives no words and is skipped. A missing word, a
				// bad number or an unknown action throws; play prints it after '? ' with the line
				// and goes on to the next one.
				if (a.Length > 0) act(a);
			} catch (Exception e) {
				Console.WriteLine("? " + line + ": " + e.Message);
			}
		}
	}

	static void act(string[] a)
	{
		switch (a[0]) {
		case "send":
			// Find sees only active objects of the loaded scene. The optional fourth word reaches
			// the receiver as a string, and the frame that follows lets the message take effect.
			GameObject g = GameObject.Find(a[1]);
			if (g == null) Console.WriteLine("no " + a[1]);
			else g.SendMessage(a[2], a.Length > 3 ? a[3] : null);
			Engine.frame();
			break;
		case "wait":
			// wait N plays N frames, each 1/60 second at timeScale 1; a count of zero or less
			// plays none.
			for (int i = int.Parse(a[1]); i > 0; i--) Engine.frame();
			break;
		case "key":
			// The Engine clears the key when the frame ends, so GetKeyDown sees it for exactly
			// this one frame.
			Input.key = Enum.Parse<KeyCode>(a[1]);
			Engine.frame();
			break;
		case "tilt":
			Input.acceleration = new Vector3(float.Parse(a[1]), 0, 0);
			break;
		case "tap":
			// Coordinates are screen pixels, so the camera maps (320, 700) to world (0, 0.458).
			// Press and release land in two successive frames because each flag is cleared as its
			// frame ends.
			Input.mousePosition = new Vector3(float.Parse(a[1]), float.Parse(a[2]), 0);
			Input.down = true;
			Engine.frame();
			Input.up = true;
			Engine.frame();
			break;
		case "hit":
			// The collider's object never joins Engine.objects, so Find and show never see it.
			// With no active rocket, Find gives null and play reports the NullReferenceException.
			Collider other = new GameObject(a[1]) { tag = a[1] }.AddComponent<Collider>();
			GameObject.Find("rocket").SendMessage("OnTriggerEnter", other);
			Engine.frame();
			break;
		case "show":
			foreach (GameObject o in Engine.objects) if (o.activeInHierarchy) Console.WriteLine(show(o));
			break;
		default:
			throw new ArgumentException("unknown action");
		}
	}

	static string show(GameObject o)
	{
		string s = o.name + " at " + o.transform.position + " scale " + o.transform.localScale;
		if (o.GetComponent<tk2dTextMesh>() != null) s += " text " + o.GetComponent<tk2dTextMesh>().text;
		if (o.GetComponent<tk2dSprite>() != null) s += " colour " + o.GetComponent<tk2dSprite>().color;
		if (o.GetComponent<tk2dClippedSprite>() != null) s += " clip " + o.GetComponent<tk2dClippedSprite>().ClipRect.height;
		return s;
	}

	static GameObject obj(string name, float x = 0, float y = 0, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.SetActive(active);
		// Registering is what lets Find, show and the frame loop see the object. Prefabs built
		// with new GameObject stay unregistered, and only their Instantiate copies join the scene.
		Engine.objects.Add(g);
		return g;
	}

	static T add<T>(string name, float x = 0, float y = 0) where T : Component, new() { return obj(name, x, y).AddComponent<T>(); }

	// Every scene has an audio object.
	static void audio()
	{
		PlayAudio p = add<PlayAudio>("audio");
		// play looks up the AudioSource on this same object, so every scene's audio object needs
		// one.
		p.gameObject.AddComponent<AudioSource>();
		p.click = new AudioClip { name = "click" };
		p.rocket_launch = new AudioClip { name = "rocket_launch" };
		p.highScore = new AudioClip { name = "highScore" };
		p.rocket_dead = new AudioClip { name = "rocket_dead" };
	}

	static GameObject clouds()
	{
		cloud_scene_controller c = add<cloud_scene_controller>("clouds");
		c.item_list_prefab = new[] { new GameObject("cloud"), new GameObject("cloud_small") };
		c.z = 5;
		c.gap_x_min_pixel = 100;
		return c.gameObject;
	}

	// A transition tweener of the magic layer, paused until the home screen plays it.
	static Tweener magic(HomeController home, float scale, string message)
	{
		// AutoKill(false) keeps the finished tweener in the frame loop so it can be rewound and
		// played again. With a null message, the tween ends without sending anything.
		Tweener t = HOTween.To(home.magic_layer_obj.transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(scale, scale, 1)).OnComplete(home.gameObject, message).AutoKill(false));
		t.Rewind();
		return t;
	}

	static GameObject number(string name, float y)
	{
		GameObject g = obj(name, 0, y);
		g.AddComponent<tk2dTextMesh>();
		g.AddComponent<NumController>();
		return g;
	}

	static Program()
	{
		// Engine.load runs each lambda after clearing the previous scene and only then calls Awake
		// on every component, so every field set here is in place by Awake.
		Engine.scenes["home"] = () => {
			audio();
			HomeController h = add<HomeController>("home");
			h.title_obj = obj("title", 0, 0.6f);
			h.layer = new GameObject[5];
			for (int i = 0; i < 5; i++) h.layer[i] = obj("layer" + i);
			h.lock_layer_obj = obj("lock");
			h.magic_layer_obj = obj("magic");
			// The magic layer starts at scale 0. The first tweener grows it to 1 and then sends
			// magic_up to home; the second shrinks it back to 0.
			h.magic_layer_obj.transform.localScale = new Vector3(0, 0, 1);
			h.magic_layer_obj.AddComponent<HOTweenComponent>().generatedTweeners = new List<Tweener> { magic(h, 1, "magic_up"), magic(h, 0, null) };
			h.cloud_layer_obj = clouds();
			h.how_btn_obj = obj("how", 0, -2);
			h.more_btn_obj = obj("more_btn", -0.36f, -2);
			h.share_btn_obj = obj("share", 0.33f, -2);
			h.googleicon = obj("google", 0.5f, 0.9f);
			h.googleicon.AddComponent<tk2dSprite>();
		};
		Engine.scenes["loading"] = () => { audio(); add<LoadController>("loading"); };
		Engine.scenes["game"] = () => {
			audio();
			timeController t = add<timeController>("time");
			t.time_arr = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				t.time_arr[i] = obj("digit" + (i + 1));
				t.time_arr[i].transform.localScale = new Vector3(0, 0, 1);
			}
			Rocket r = add<Rocket>("rocket", 0, -0.5f);
			r.rocketLaunch_prefab = new GameObject("launch");
			r.high_score_prefab = new GameObject("high_score");
			r.rocket_fire_obj = obj("fire", 0, -0.6f, false);
			r.rocketDead_obj = obj("dead", 0, -0.5f, false);
			r.rocket_obj = obj("body", 0, -0.5f);
			VoiceConrtoller v = add<VoiceConrtoller>("voice", -0.6f, 0);
			v.process_in_obj = obj("voice_bar", -0.6f, 0);
			v.process_in_obj.AddComponent<tk2dClippedSprite>();
			v.voice_alert_obj = obj("alert", 0, 0.5f, false);
			v.lowVoice_obj = obj("low_voice", 0, 0.3f, false);
			v.lowVoice_flag_obj = obj("low_voice_flag", -0.6f, 0.5f, false);
			clouds();
			add<tap_controller>("tap");
			add<GameHelpController>("game_help").sayAh_obj = obj("say_ah", 0, 0.2f, false);
			add<BulletController>("bullets").bullet_prefab = new GameObject("bullet");
		};
		Engine.scenes["gameover"] = () => {
			audio();
			GameOverController g = add<GameOverController>("gameover");
			g.score_obj = number("score", 0.3f);
			g.highScore_obj = number("best", 0.1f);
			g.newRecord_obj = obj("new_record", 0, 0.4f, false);
			g.retry_obj = obj("retry", 0, -2);
			g.share_obj = obj("share", -0.34f, -2);
			g.quit_obj = obj("quit", 0.33f, -2);
		};
		Engine.scenes["help"] = () => { audio(); add<HelpController>("help"); };
		Engine.scenes["more"] = () => { audio(); add<MoreController>("more"); };
		// The about page has no controller of its own: HelpController serves it.
		Engine.scenes["about"] = () => { audio(); add<HelpController>("about"); };
	}
}
