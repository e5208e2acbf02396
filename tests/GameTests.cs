/*
 * Drives the game scene through text actions. It checks the countdown, launching by voice, the
 * loud and quiet frame counts, the speed cap and slowdown, tilt steering, the low-voice alert,
 * dropping, bird and high-score hits, and bullets. Each send plays a frame of its own, so frame
 * counts below include those frames.
 */
using Xunit;

public class GameTests : Round
{
	static bool shown(string name) { return obj(name).activeSelf; }

	[Fact]
	public void loading_logs_its_progress_and_opens_the_game()
	{
		play("send home gotoGame;wait 4");
		// The first 0 is logged before any frame; each later frame adds the Engine's 0.25 step,
		// and reaching 1 on the fourth frame loads the game.
		Assert.Contains("scene loading\n0\n0.25\n0.5\n0.75\nscene game\n", printed);
	}

	[Fact]
	public void the_countdown_pops_3_2_1_then_the_rocket_is_ready()
	{
		play("send home gotoGame;wait 35");
		// At frame 35 digit3 is mid-pop and digit2 not yet shown; 60 frames later the roles have
		// moved on by one digit.
		Assert.InRange(obj("digit3").transform.localScale.x, 0.1f, 0.99f);
		Assert.Equal(0, obj("digit2").transform.localScale.x);
		play("wait 60");
		Assert.Equal(0, obj("digit3").transform.localScale.x);
		Assert.InRange(obj("digit2").transform.localScale.x, 0.1f, 0.99f);
		Assert.Equal(Global.GAME_STATE.timer, Global.game_state);
		Assert.False(shown("say_ah"));
		play("wait 95");
		Assert.Equal(Global.GAME_STATE.ready, Global.game_state);
		Assert.True(shown("say_ah"));
		Assert.Null(obj("time"));
	}

	[Fact]
	public void a_loud_voice_launches_the_rocket_and_lifts_it()
	{
		launch();
		Assert.Equal(Global.GAME_STATE.run, Global.game_state);
		Assert.False(shown("say_ah"));
		Assert.True(shown("fire"));
		Assert.Equal(1, times("sound rocket_launch"));
		play("wait 60");
		Assert.True(Global.fly_high > 0);
		Assert.Equal(9000 / 26214f, obj("voice_bar").GetComponent<tk2dClippedSprite>().ClipRect.height, 3);
	}

	[Fact]
	public void loud_frames_add_up_in_ready_and_one_loud_frame_resets_the_quiet_count_in_run()
	{
		ready();
		// Counting the send frames, 10 loud, 6 quiet and 10 loud frames leave the state at ready,
		// and the 21st loud frame launches, so loud frames add up across the gap.
		play("send voice getVoice 9000;wait 9;send voice getVoice 0;wait 5;send voice getVoice 9000;wait 9");
		Assert.Equal(Global.GAME_STATE.ready, Global.game_state);
		play("wait 1");
		Assert.Equal(Global.GAME_STATE.run, Global.game_state);
		// In run, 20 quiet frames still fly. The single 4000 frame restarts the count, so the next
		// 20 quiet frames fly too, and the 21st drops.
		play("send voice getVoice 0;wait 19;send voice getVoice 4000;send voice getVoice 0;wait 19");
		Assert.Equal(Global.GAME_STATE.run, Global.game_state);
		play("wait 1");
		Assert.Equal(Global.GAME_STATE.drop, Global.game_state);
	}

	[Fact]
	public void no_thrust_at_1000_and_the_speed_caps_at_80()
	{
		launch();
		play("send voice getVoice 32767;wait 60");
		float high = Global.fly_high;
		play("wait 60");
		// At the cap the height gains 80/2400 per frame, so 60 frames add 80/40 = 2.
		Assert.Equal(high + 80 / 40f, Global.fly_high, 3);
		high = Global.fly_high;
		play("send voice getVoice 1000;wait 19");
		// At 1000 the speed loses 0.15 each frame, so over 20 frames the height gains the sum of
		// 80 − 0.15k for k = 1..20, that is (1600 − 31.5)/2400 ≈ 0.6535.
		Assert.Equal(high + (20 * 80 - 0.15f * 210) / 2400, Global.fly_high, 3);
	}

	[Fact]
	public void the_low_voice_alert_shows_after_51_quiet_frames_and_hides_after_21_loud()
	{
		launch();
		// 4500 keeps the rocket flying but counts toward the alert: 50 frames leave it hidden, and
		// the 51st shows it.
		play("send voice getVoice 4500;wait 49");
		Assert.False(shown("alert"));
		play("wait 1");
		Assert.True(shown("alert") && shown("low_voice") && shown("low_voice_flag"));
		play("send voice getVoice 9000;wait 19");
		Assert.True(shown("alert"));
		play("wait 1");
		Assert.False(shown("alert") || shown("low_voice") || shown("low_voice_flag"));
		// On the second alert, low_voice stays hidden while the alert and its flag show.
		play("send voice getVoice 4500;wait 50");
		Assert.True(shown("alert") && shown("low_voice_flag"));
		Assert.False(shown("low_voice"));
	}

	[Fact]
	public void tilt_steers_the_running_rocket_within_the_screen()
	{
		ready();
		play("tilt 0.5;wait 5");
		Assert.Equal(0, obj("rocket").transform.position.x);
		play("send voice getVoice 9000;wait 20;wait 3");
		// Tilt does nothing until run begins on the 21st loud frame. Each of the next 3 frames
		// then moves the rocket 0.5 × 50 × Define.pixelToPos, and later frames stop it at
		// ±Define.w.
		Assert.Equal(3 * 0.5f * Define.pixelToPos * 50, obj("rocket").transform.position.x, 3);
		play("wait 30");
		Assert.Equal(Define.w, obj("rocket").transform.position.x);
		play("tilt -1;wait 30");
		Assert.Equal(-Define.w, obj("rocket").transform.position.x);
	}

	[Fact]
	public void a_quiet_rocket_drops_shakes_and_ends_the_round()
	{
		launch();
		play("send voice getVoice 3999;wait 20");
		Assert.Equal(Global.GAME_STATE.drop, Global.game_state);
		Assert.False(shown("fire"));
		play("send voice getVoice 9000;wait 2");
		// Once dropping, voice input is held at 0 and the body shakes sideways.
		Assert.Equal(0, VoiceConrtoller.voice_data);
		Assert.NotEqual(0, obj("body").transform.position.x);
		play("wait 118");
		Assert.Contains("scene gameover", printed);
	}

	[Fact]
	public void a_bird_kills_the_rocket_once()
	{
		launch();
		// The second hit changes nothing: one death sound, and the game-over scene arrives only
		// after 118 to 122 frames counted from the first hit.
		play("hit bird;hit bird");
		Assert.True(shown("dead"));
		Assert.False(shown("body") || shown("fire"));
		Assert.Equal(1, times("sound rocket_dead"));
		play("wait 116");
		Assert.DoesNotContain("scene gameover", printed);
		play("wait 4");
		Assert.Contains("scene gameover", printed);
	}

	[Fact]
	public void the_high_score_marker_plays_its_effect_once()
	{
		launch();
		play("hit highscore;hit highscore");
		Assert.Equal(1, times("sound highScore"));
		Assert.Equal(1, count("high_score(Clone)"));
	}

	[Fact]
	public void a_tap_while_running_fires_a_bullet_that_leaves_the_screen()
	{
		ready();
		play("tap 320 700");
		Assert.Equal(0, count("bullet(Clone)"));
		play("send voice getVoice 9000;wait 20;tap 320 700");
		Assert.Equal(1, count("bullet(Clone)"));
		// 60 frames are one second at the 1/60 s step, which carries the bullet 2 units up at
		// BulletController's default speed.
		play("wait 60");
		Assert.Equal(0, count("bullet(Clone)"));
	}
}
