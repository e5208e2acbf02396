// Stand-in for the native iOS/Android side (ads, Game Center, Google sign-in, review, feedback, quit): each call prints its name and argument.
using System.Runtime.CompilerServices;

/// <summary>
/// Every public method only passes its argument, if any, to call; the compiler fills in the
/// method's name, and nothing is returned.
/// </summary>
public class XcodeCall
{
	public static int isFirst = 1;

	static void call(object arg = null, [CallerMemberName] string name = "") { System.Console.WriteLine("XcodeCall." + name + "(" + arg + ")"); }

	public static void hideAdmob() { call(); }
	public static void showAdmob() { call(); }
	public static void openFirstFullAd() { call(); }
	public static void showDuoMeng() { call(); }
	public static void appQuit() { call(); }
	public static void gameResume() { call(); }
	public static void rate() { call(); }
	public static void review() { call(); }
	public static void moreGame() { call(); }
	public static void showFeedBack() { call(); }
	public static void openGoogle() { call(); }
	public static void openGoogleLeaderboard() { call(); }
	public static void submitScore(int score) { call(score); }
	public static void unity_gamecenter_report(string board, int score) { call(board + ", " + score); }
	public static void unity_gamecenter_openleaderboard(string board) { call(board); }
}
