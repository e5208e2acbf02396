/*
 * Resets shared static game state and stored preferences, captures console output, starts the
 * program and plays one wait before each test. Helpers then feed actions, count printed lines and
 * look up scene objects by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh run of the start, past the first launch's reload of home; play feeds it actions (';' ends a line).
public class Round
{
	StringWriter output = new StringWriter();

	public Round()
	{
		PlayerPrefs.DeleteAll();
		XcodeCall.isFirst = 1;
		VoiceConrtoller.voice_data = 0;
		Global.fly_high_record = 0;
		Global.score = 0;
		Time.timeScale = 1;
		Input.acceleration = new Vector3(0, 0, 0);
		// Tests read the program's printed lines from this buffer through printed and times.
		Console.SetOut(output);
		Program.start();
		play("wait 1");
	}

	protected void play(string actions) { Program.play(new StringReader(actions.Replace(';', '\n'))); }

	protected string printed { get { return output.ToString(); } }
	/// <summary>
	/// Only whole lines that match exactly are counted.
	/// </summary>
	protected int times(string line) { return printed.Split('\n').Count(l => l == line); }

	protected static GameObject obj(string name) { return Engine.objects.Find(g => g.name == name); }
	protected static int count(string name) { return Engine.objects.Count(g => g.name == name); }

	protected void ready() { play("send home gotoGame;wait 190"); }
	protected void launch() { play("send home gotoGame;wait 190;send voice getVoice 9000;wait 21"); }
}
