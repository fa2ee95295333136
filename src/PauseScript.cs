using UnityEngine;

public class PauseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	public void StopTime() {
		Time.timeScale = 0f;
	}
	public void UnStopTime() {
		Time.timeScale = 1f;
	}
	/// <summary>
	/// Time scale carries across scene loads, so it is reset before loading.
	/// </summary>
	public void LoadMainMenu() {
		Time.timeScale = 1f;
		Application.LoadLevel("BaseLevel");
	}
	// Update is called once per frame
	void Update () {
		
	}
}
