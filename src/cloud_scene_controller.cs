/*
 * Spawns up to scene_max random cloud prefabs as children, stacked upward with random gaps, and
 * drifts them left on each RALRENORUpdate. item_list holds the live clouds: initCloud clears and
 * refills it, and cleanAll destroys them. Both initCloud and the per-frame move return at once
 * while now_scene is 2.
 */
using UnityEngine;
using System.Collections;

public class cloud_scene_controller : RALRENORMonoBehaviour {

	public GameObject[] item_list_prefab;

	public float z;
	public float gap_x_min_pixel;
	/// <summary>
	/// Converted from pixels to world units in Start; despite the x in the name, these gaps space
	/// clouds vertically.
	/// </summary>
	private float gap_x_min;			//	pixel to position
	private float gap_x_max;
	private ArrayList item_list;

	public int scene_max = 10;

	// Use this for initialization
	void Awake () {
		Global.fly_high = 0;
	}

	void Start () {
		item_list = new ArrayList ();

		gap_x_min = gap_x_min_pixel * Define.pixelToPos;
		gap_x_max = Define.h / 4;

		transform.position = new Vector3(0,0,0);
		initCloud ();
	}

	// Update is called once per frame
	public override void RALRENORUpdate () {
		updateEachItemPostion();
	}

	public void initCloud(){
		if (Global.now_scene == 2) return;

		cleanAll ();

		// The prefab-length check stops the loop from running forever when no prefabs are
		// assigned.
		while (item_list.Count < scene_max && item_list_prefab.Length > 0) {
			int randomIdx = Random.Range(0, item_list_prefab.Length);
			GameObject go = (GameObject)Instantiate(item_list_prefab[randomIdx]);
			go.transform.parent = transform;

			float y,x;
			// The first cloud goes somewhere in the lower half, y in [-h/2, 0); each later one
			// sits above the previous by a gap between gap_x_min and h/4.
			if(item_list.Count == 0){
				y = Random.Range(-Define.h/2,0);
			}
			else{
				GameObject pre_go = (GameObject) item_list[item_list.Count -1];
				float gap_y = Random.Range(gap_x_min, gap_x_max);
				y = pre_go.transform.position.y + gap_y;
			}
			x = Random.Range(-Define.w,Define.w);

			go.transform.position = new Vector3(x, y, z);

			item_list.Add(go);
		}
	}

	private void updateEachItemPostion(){
		if (Global.now_scene == 2) return;

		for(int i=0;i< item_list.Count;i++){
			GameObject go = (GameObject)item_list[i];

			Vector3 v = go.transform.position;

			v.x -= 0.001f;
			// Horizontal wraparound: passing -1.5w jumps the cloud to +1.5w.
			if( v.x < -Define.w*1.5f ) v.x = Define.w*1.5f;

			go.transform.position = v;

			// This method never moves y, so a cloud is respawned higher only if it is already
			// below -1.5h.
			if(v.y < -Define.h*1.5f){
				v.x = Random.Range(-Define.w,Define.w);
				v.y = Random.Range(Define.h*2,Define.h*4);
				go.transform.position = v;
			}
		}
	}

	public void cleanAll(){
		while (item_list.Count > 0) {
			GameObject go = (GameObject) item_list[0];
			Destroy(go);
			item_list.RemoveAt(0);
		}
	}

}
