/*
 * Runs a three-step countdown. Element 2 scales up over 1 second, element 1 after a 1 second
 * delay, and element 0 after 2 seconds. As each finishes, sizeZero flattens it; after element 0
 * this object is destroyed and the rocket receives GameIntoReady.
 */
using UnityEngine;
using Holoville.HOTween;

public class timeController : MonoBehaviour {

	public GameObject[] time_arr;

	// Use this for initialization
	void Start () {
		TweenParms[] tweenParms = new TweenParms[3];
		tweenParms[2] = new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutQuad);
		tweenParms[2].OnComplete(this.gameObject,"sizeZero",2);
		HOTween.To(time_arr[2].transform, 1, tweenParms[2]);

		tweenParms[1] = new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutQuad).Delay(1);
		tweenParms[1].OnComplete(this.gameObject,"sizeZero",1);
		HOTween.To(time_arr[1].transform, 1, tweenParms[1]);

		tweenParms[0] = new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutQuad).Delay(2);
		tweenParms[0].OnComplete(this.gameObject,"sizeZero",0);
		HOTween.To(time_arr[0].transform, 1, tweenParms[0]);
		Debug.Log("time controller");
	}

	void sizeZero(int index){
		GameObject g = time_arr[index];
		// A scale of (0,0,1) collapses x and y, hiding the element.
		g.transform.localScale = new Vector3(0,0,1);

		if(index == 0){
			Destroy(this.gameObject);
			Rocket.self.gameObject.SendMessage("GameIntoReady");
		}
	}
}
