using UnityEngine;
using System.Collections;

public class TimerLoading : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
        yield return new WaitForSeconds(1.0f);
        AsyncOperation async = Application.LoadLevelAsync("GameLevel");
        // Resumes only after the load completes, so the log runs at the end.
        yield return async;
        Debug.Log("Loading complete");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
