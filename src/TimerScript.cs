/*
 * Countdown clock kept in PlayerPrefs. Start loads minutes and seconds, or 29:59 if none are
 * saved. A coroutine then subtracts one second each second, and instances with InGame off print
 * the time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {
	private Text thisText;
	public bool InGame;
	public static int seconds = 59; //if we didn't save it
	public static int minutes = 29;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey("seconds")) {
			seconds = PlayerPrefs.GetInt("seconds");
		}
		else {
			PlayerPrefs.SetInt("seconds", 59);
			seconds = PlayerPrefs.GetInt("seconds");
		}
		if (PlayerPrefs.HasKey("minutes")) {
			minutes = PlayerPrefs.GetInt("minutes");
		}
		else {
			PlayerPrefs.SetInt("minutes", 29);
			minutes = PlayerPrefs.GetInt("minutes");
		}
		if (!InGame) {
			thisText = GetComponent<Text>();
		}
		StartCoroutine("Timer");
	}
	public static void SaveTimer () {
		PlayerPrefs.SetInt("seconds", seconds);
		PlayerPrefs.SetInt("minutes", minutes);
	}
	IEnumerator Timer () {
		yield return new WaitForSeconds(1f);
		seconds -= 1;
		// Borrows a minute, so 28:00 becomes 27:59 on the next tick.
		if (seconds < 0) {
			minutes -= 1;
			seconds  = 59;
		}
		StartCoroutine("Timer");
	}
	/// <summary>
	/// On quit the values are written and flushed to disk, whereas SaveTimer writes them without
	/// flushing.
	/// </summary>
	void OnApplicationQuit () {
		PlayerPrefs.SetInt("seconds", seconds);
		PlayerPrefs.SetInt("minutes", minutes);
		PlayerPrefs.Save();
	}
	// Update is called once per frame
	void Update () {
		if (!InGame) {
			// Pads single-digit seconds, so 3 minutes 5 seconds reads 3:05.
			if (seconds < 10) {
				thisText.text = minutes + ":0" + seconds;			
			}
			else {
				thisText.text = minutes + ":" + seconds;
			}
		}
	}
}
