// Stand-in for iTween: a punch or a shake really moves the object for the time given, then puts it back.
using UnityEngine;

public class iTween
{
	public static void PunchRotation(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Vector3 from = t.eulerAngles;
		run(time, k => t.eulerAngles = from + amount * ((float)System.Math.Sin(k * 4 * System.Math.PI) * (1 - k)));
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Vector3 from = t.position;
		run(time, k => t.position = k == 1 ? from : from + new Vector3(amount.x * Random.Range(-1f, 1f), amount.y * Random.Range(-1f, 1f), 0));
	}

	// apply gets the share of the time gone, 1 at the end.
	static void run(float time, System.Action<float> apply)
	{
		float elapsed = 0;
		Engine.tweens.Add(() => {
			elapsed += Time.deltaTime;
			apply(System.Math.Min(elapsed / time, 1));
			return elapsed < time;
		});
	}
}
