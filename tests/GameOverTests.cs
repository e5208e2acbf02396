/*
 * Checks the game-over scene after a round that launches, hits a bird and waits out the death. It
 * covers the shown score and best, record saving in PlayerPrefs, the printed native calls, the
 * buttons sliding in, and the ways back to loading or home.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : Round
{
	/// <summary>
	/// The 125 frames after the hit are more than GameTests needs to see a bird hit reach the
	/// game-over scene, so each test starts a few frames into it.
	/// </summary>
	void round() { launch(); play("wait 99;hit bird;wait 125"); }

	static string text(string name) { return obj(name).GetComponent<tk2dTextMesh>().text; }

	[Fact]
	public void game_over_shows_the_round_and_saves_a_new_record()
	{
		round();
		int score = Global.score;
		Assert.True(score > 0);
		Assert.Equal(score.ToString(), text("score"));
		Assert.Equal(score.ToString(), text("best"));
		Assert.True(obj("new_record").activeSelf);
		Assert.Equal(score, PlayerPrefs.GetInt("score"));
		Assert.Equal(Global.fly_high_record, PlayerPrefs.GetFloat("high"));
		Assert.Contains("XcodeCall.showDuoMeng()\nXcodeCall.submitScore(" + score + ")\nXcodeCall.unity_gamecenter_report(HighScore, " + score + ")", printed);
		play("wait 60");
		Assert.Equal(-0.7524615f, obj("retry").transform.position.y, 4);
		Assert.Equal(-0.7333339f, obj("quit").transform.position.y, 4);
	}

	[Fact]
	public void records_are_saved_only_when_strictly_beaten()
	{
		round();
		// A stored height above this round's means nothing is written. The best text still equals
		// the score because the first game-over already saved it.
		PlayerPrefs.SetFloat("high", 1000);
		Application.LoadLevel("gameover");
		play("wait 2");
		Assert.False(obj("new_record").activeSelf);
		Assert.Equal(1000, PlayerPrefs.GetFloat("high"));
		Assert.Equal(Global.score.ToString(), text("best"));
	}

	[Fact]
	public void retry_home_and_the_back_key_leave_game_over()
	{
		round();
		play("send gameover gotoRetry");
		Assert.EndsWith("sound click\nXcodeCall.gameResume()\nscene loading\n", printed);
		Application.LoadLevel("gameover");
		play("wait 2;send gameover gotoHome");
		Assert.EndsWith("sound click\nXcodeCall.gameResume()\nscene home\nXcodeCall.hideAdmob()\n", printed);
		Application.LoadLevel("gameover");
		play("wait 2");
		// timeScale is zeroed first so the test shows that the back key restores it to 1 before
		// going home.
		Time.timeScale = 0;
		play("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.EndsWith("XcodeCall.gameResume()\nscene home\nXcodeCall.hideAdmob()\n", printed);
		Assert.Equal(4, times("scene home"));
	}
}
