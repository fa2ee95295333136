/*
 * Intro screen that shows the outro instead once MainBoss is stored as 1. It moves to BaseLevel
 * after 25 seconds, or on a left click while the intro is showing.
 */
using UnityEngine;
using System.Collections;

public class IntroMouseClick : MonoBehaviour {
	public GameObject Intro;
	public GameObject Outro;
	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey("MainBoss")) {
			PlayerPrefs.SetInt("MainBoss", 0);
		}
		if (PlayerPrefs.GetInt("MainBoss") == 1) {
			Intro.SetActive(false);
			Outro.SetActive(true);
		}
		StartCoroutine("LoadBase");
	}
	IEnumerator LoadBase() {
		yield return new WaitForSeconds(25f);
		Application.LoadLevel("BaseLevel");
	}
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt("MainBoss") == 0 && Input.GetMouseButtonDown(0)) {Application.LoadLevel("BaseLevel");}	
	
	}
}
