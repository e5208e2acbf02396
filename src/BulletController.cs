/*
 * On launch, clones bullet_prefab at Rocket.self's position and keeps the copy in a list that
 * Update moves upward at speed units per second. Other scripts reach it through the static self
 * set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletController : MonoBehaviour {

	public static BulletController self;

	public GameObject bullet_prefab;
	public float speed = 2;
	private List<GameObject> bullets = new List<GameObject> ();

	void Awake(){
		self = this;
	}

	public void launch(){
		GameObject go = (GameObject)Instantiate (bullet_prefab);
		go.transform.position = Rocket.self.transform.position;
		bullets.Add (go);
	}

	// Bullets fly up; one that leaves the top of the screen is destroyed.
	void Update(){
		// Walking backwards lets RemoveAt drop a bullet without skipping the one after it.
		for (int i = bullets.Count - 1; i >= 0; i--) {
			Vector3 v = bullets [i].transform.position;
			v.y += speed * Time.deltaTime;
			bullets [i].transform.position = v;
			if (v.y > Define.h / 2) {
				Destroy (bullets [i]);
				bullets.RemoveAt (i);
			}
		}
	}
}
