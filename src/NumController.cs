using UnityEngine;

/// <summary>
/// A number display: setNum puts the number on its text mesh.
/// </summary>
public class NumController : MonoBehaviour {

	void setNum(int num){
		gameObject.GetComponent<tk2dTextMesh> ().text = num.ToString ();
	}
}
