// Stand-in for Holoville.HOTween: tweens that really move a Transform's position or localScale over time.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { EaseOutQuad, EaseInOutBounce }

	public class TweenParms
	{
		internal string prop, message;
		internal Vector3 to;
		internal EaseType ease;
		internal float delay;
		internal GameObject target;
		internal object value;
		internal bool autoKill = true;

		public TweenParms Prop(string name, Vector3 endValue) { prop = name; to = endValue; return this; }
		public TweenParms Ease(EaseType type) { ease = type; return this; }
		public TweenParms Delay(float seconds) { delay = seconds; return this; }
		public TweenParms OnComplete(GameObject target, string message, object value = null) { this.target = target; this.message = message; this.value = value; return this; }
		public TweenParms AutoKill(bool kill) { autoKill = kill; return this; }
	}

	public class Tweener
	{
		Transform transform;
		FieldInfo field;
		float duration, elapsed;
		TweenParms parms;
		Vector3 from;
		bool started, paused;

		internal Tweener(Transform transform, float duration, TweenParms parms)
		{
			this.transform = transform;
			this.duration = duration;
			this.parms = parms;
			// The property name is looked up as a public field of this stub's Transform, so only
			// its Vector3 fields can be tweened, whereas HOTween itself tweens properties and
			// fields of any target.
			field = typeof(Transform).GetField(parms.prop);
			Engine.tweens.Add(update);
		}

		// Back to the start values, paused.
		public void Rewind()
		{
			if (started) field.SetValue(transform, from);
			elapsed = 0;
			paused = true;
		}

		public void Play() { paused = false; }

		bool update()
		{
			if (transform.gameObject.dead) return false;
			if (paused || (elapsed += Time.deltaTime) < parms.delay) return true;
			if (!started) { started = true; from = (Vector3)field.GetValue(transform); }
			float k = System.Math.Min((elapsed - parms.delay) / duration, 1);
			field.SetValue(transform, from + (parms.to - from) * ease(k));
			if (k < 1) return true;
			paused = true;
			if (parms.message != null) parms.target.SendMessage(parms.message, parms.value);
			return !parms.autoKill;
		}

		float ease(float k)
		{
			if (parms.ease == EaseType.EaseOutQuad) return k * (2 - k);
			return k < 0.5f ? (1 - bounce(1 - 2 * k)) / 2 : (1 + bounce(2 * k - 1)) / 2;
		}

		static float bounce(float k)
		{
			if (k < 1 / 2.75f) return 7.5625f * k * k;
			if (k < 2 / 2.75f) return 7.5625f * (k -= 1.5f / 2.75f) * k + 0.75f;
			if (k < 2.5f / 2.75f) return 7.5625f * (k -= 2.25f / 2.75f) * k + 0.9375f;
			return 7.5625f * (k -= 2.625f / 2.75f) * k + 0.984375f;
		}
	}

	public class HOTween
	{
		public static Tweener To(object target, float duration, TweenParms parms) { return new Tweener((Transform)target, duration, parms); }
	}

	public class HOTweenComponent : MonoBehaviour
	{
		public List<Tweener> generatedTweeners;
	}
}
