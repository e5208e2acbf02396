/*
 * Starts loading the "game" scene in the background on start and logs its load progress every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class LoadController : MonoBehaviour
{
    private AsyncOperation async;
	// Use this for initialization
	void Start () {

        StartCoroutine(loadScene());
	}

    void Update()
    {
        Debug.Log(async.progress);
    }
    IEnumerator loadScene()
    {
        async = Application.LoadLevelAsync("game");
        yield return async;
    }
}
