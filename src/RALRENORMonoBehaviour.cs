using UnityEngine;

/// <summary>
/// The per-frame work of its subclasses goes through RALRENORUpdate.
/// </summary>
public abstract class RALRENORMonoBehaviour : MonoBehaviour {

	protected void Update () {
		RALRENORUpdate ();
	}

	public abstract void RALRENORUpdate ();
}
