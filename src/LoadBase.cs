/*
 * Shows its Text, waits two seconds, then loads BaseLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadBase : MonoBehaviour {
	IEnumerator LoadBaseNow () {
		GetComponent<Text>().enabled = true;
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("BaseLevel");
	}
}
