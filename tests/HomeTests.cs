/*
 * Drives the home scene and the pages reached from it. It covers the saved scene index and its
 * wrap-around, swapping layers behind the magic transition, buttons sliding in, clouds, language,
 * the native calls printed as XcodeCall lines, and the back key on each page.
 */
using UnityEngine;
using Xunit;

public class HomeTests : Round
{
	/// <summary>
	/// Clouds are the Instantiate copies of the two prefabs that Program.clouds sets up.
	/// </summary>
	static int clouds() { return count("cloud(Clone)") + count("cloud_small(Clone)"); }

	[Fact]
	public void opens_on_the_saved_scene_with_its_buttons_sliding_in()
	{
		PlayerPrefs.SetInt("now_scene", 3);
		play("wait 70");
		Assert.Equal(1, times("XcodeCall.openFirstFullAd()"));
		Assert.Equal(2, times("scene home"));
		Assert.Equal(2, times("XcodeCall.hideAdmob()"));
		// Only the layer matching the saved index 3 is active.
		Assert.Equal(new[] { false, false, false, true, false }, System.Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => obj("layer" + i).activeSelf));
		Assert.False(obj("lock").activeSelf);
		Assert.Equal(10, clouds());
		// Program places the buttons at y −2; after 70 frames they have slid up to about −0.72 and
		// −0.79.
		Assert.Equal(-0.7223068f, obj("how").transform.position.y, 4);
		Assert.Equal(-0.789215f, obj("share").transform.position.y, 4);
	}

	[Fact]
	public void a_saved_scene_outside_0_to_4_opens_scene_0()
	{
		// Any saved index outside 0 to 4 falls back to scene 0.
		PlayerPrefs.SetInt("now_scene", 5);
		play("wait 1");
		Assert.Equal(0, Global.now_scene);
		Assert.True(obj("layer0").activeSelf);
	}

	[Fact]
	public void right_swaps_the_layer_when_the_magic_layer_closes()
	{
		// now_scene changes at once, but the magic tween takes 0.5 s, that is 30 frames, so after
		// the send frame plus 20 more, layer0 still shows.
		play("wait 70;send home changeRiget;wait 20");
		Assert.Equal(1, Global.now_scene);
		Assert.True(obj("layer0").activeSelf);
		// By 41 frames the grow tween has finished and sent magic_up: the layers are swapped, and
		// the buttons are back at −2 to slide in again.
		play("wait 20");
		Assert.False(obj("layer0").activeSelf);
		Assert.True(obj("layer1").activeSelf);
		Assert.Equal(-2, obj("how").transform.position.y);
		Assert.Equal(10, clouds());
		play("wait 60");
		Assert.Equal(0, obj("magic").transform.localScale.x, 3);
		Assert.Equal(-0.7223068f, obj("how").transform.position.y, 4);
	}

	[Fact]
	public void the_scene_index_wraps_both_ways_and_scene_2_has_no_clouds()
	{
		// Left from 0 wraps to 4, and the next two rights go 4 → 0 → 1.
		play("wait 1;send home changeLeft;wait 40");
		Assert.Equal(4, Global.now_scene);
		Assert.True(obj("layer4").activeSelf);
		play("send home changeRiget;wait 40;send home changeRiget;wait 40");
		Assert.Equal(1, Global.now_scene);
		// One more right reaches scene 2, which has no clouds.
		play("send home changeRiget;wait 40");
		Assert.Equal(0, clouds());
	}

	[Fact]
	public void play_saves_the_scene_and_loads()
	{
		play("wait 1;send home changeRiget;wait 40;send home gotoGame");
		Assert.Equal(1, PlayerPrefs.GetInt("now_scene"));
		Assert.Contains("sound click\nscene loading\n", printed);
	}

	[Fact]
	public void help_shows_the_banner_and_returns_home()
	{
		play("send home gotoHelp;wait 1");
		Assert.Contains("scene help\nXcodeCall.showAdmob()", printed);
		play("send help gotoHome;send home gotoHelp;key Escape");
		Assert.Equal(4, times("scene home"));
	}

	[Fact]
	public void more_leads_to_the_leaderboard_feedback_review_more_games_and_home()
	{
		play("send home gotoMore;send more gotoGameCenter;send more gotoFeedBack;send more gotoReview;send more moreGame;send more gotoHome");
		Assert.Contains("scene more\nXcodeCall.showAdmob()\nsound click\nXcodeCall.unity_gamecenter_openleaderboard(HighScore)\nsound click\nXcodeCall.showFeedBack()\nXcodeCall.review()\nsound click\nXcodeCall.moreGame()\nsound click\nscene home", printed);
		play("send home gotoMore;key Escape");
		Assert.Equal(4, times("scene home"));
	}

	[Fact]
	public void about_returns_home_by_its_button_and_the_back_key()
	{
		play("send home gotoMore;send more gotoAbout;wait 1;send about gotoHome");
		Assert.Contains("scene about\nXcodeCall.showAdmob()\nsound click\nscene home", printed);
		play("send home gotoMore;send more gotoAbout;key Escape");
		Assert.EndsWith("scene about\nXcodeCall.showAdmob()\nscene home\nXcodeCall.hideAdmob()\n", printed);
	}

	[Fact]
	public void share_google_and_the_native_callbacks()
	{
		play("send home gotoShareGame;send home openGoogle;send home openGoogleLeaderboard;send home loginGoogle ok");
		Assert.Contains("XcodeCall.rate()\nsound click\nXcodeCall.openGoogle()\nsound click\nXcodeCall.openGoogleLeaderboard()", printed);
		Assert.Equal(0, obj("google").GetComponent<tk2dSprite>().color.r);
		// Clearing the prefs shows that unlock writes scene_unlock from empty.
		PlayerPrefs.DeleteAll();
		obj("lock").SetActive(true);
		play("send home unlock ok");
		Assert.Equal(1, PlayerPrefs.GetInt("scene_unlock"));
		Assert.False(obj("lock").activeSelf);
	}

	[Fact]
	public void language_toggles_from_empty_EN_and_CN()
	{
		// Left wraps to 4. change_language then saves that index and reloads home, which is the
		// third home load. The language cycles from empty to EN, then CN, then EN.
		play("wait 1;send home changeLeft;wait 40;send home change_language");
		Assert.Equal("EN", PlayerPrefs.GetString("language"));
		Assert.Equal(4, PlayerPrefs.GetInt("now_scene"));
		Assert.Equal(3, times("scene home"));
		play("send home change_language");
		Assert.Equal("CN", PlayerPrefs.GetString("language"));
		play("send home change_language");
		Assert.Equal("EN", PlayerPrefs.GetString("language"));
	}

	[Fact]
	public void the_back_key_quits()
	{
		play("key Escape");
		Assert.EndsWith("XcodeCall.appQuit()\n", printed);
	}

	[Fact]
	public void clouds_climb_drift_left_and_wrap()
	{
		play("wait 1");
		GameObject[] all = Engine.objects.FindAll(g => g.name.EndsWith("(Clone)")).ToArray();
		float[] x = System.Array.ConvertAll(all, c => c.transform.position.x);
		// Clones are created in order of increasing height.
		for (int i = 1; i < all.Length; i++) Assert.True(all[i].transform.position.y > all[i - 1].transform.position.y);
		play("wait 100");
		// 0.1 over 100 frames is a drift of 0.001 per frame.
		Assert.Equal(x[0] - 0.1f, all[0].transform.position.x, 3);
		play("wait 1300");
		// After 1300 more frames, some cloud lies right of where it started, so it has wrapped
		// round, yet every cloud stays within 1.5 × Define.w of the centre.
		Assert.Contains(all, c => c.transform.position.x > x[System.Array.IndexOf(all, c)]);
		Assert.All(all, c => Assert.InRange(c.transform.position.x, -Define.w * 1.5f, Define.w * 1.5f));
	}
}
