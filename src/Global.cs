/// <summary>
/// Static values that outlive scene loads: round phase, chosen scene index, flight heights and
/// score.
/// </summary>
public class Global {

	public enum GAME_STATE { timer, ready, run, drop, end }

	public static GAME_STATE game_state;
	public static GAME_STATE last_game_state;

	public static int now_scene;
	public static float fly_high;
	public static float fly_high_record;
	public static int score;
}
