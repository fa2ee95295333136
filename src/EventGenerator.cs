/*
 * Pools MeteorsAmount inactive meteor clones in Start. Each MeteorsFall cycle, begun by
 * LaunchMeteors, waits TimeMin to TimeMin + 5 seconds, then activates the first idle meteor at a
 * random x from -2.2 to 2.2. When every meteor is active, that cycle drops nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventGenerator : MonoBehaviour {
	public GameObject Meteor;
	public int MeteorsAmount;
	public float TimeMin;
	public float SpawnHeight;
	private List<GameObject> Meteors = new List<GameObject>();
	void Start () {
		for (int i = 0; i < MeteorsAmount; i++) {
			GameObject a = Instantiate(Meteor) as GameObject;
			a.SetActive(false);
			Meteors.Add(a);
		}
	}
	public void LaunchMeteors () {
		StartCoroutine("MeteorsFall");
	}
	// Drops at most one meteor per cycle, then restarts itself.
	IEnumerator MeteorsFall () {
		yield return new WaitForSeconds(Random.Range(TimeMin, TimeMin + 5));
		for (int i = 0; i < Meteors.Count; i++) {
			if (!Meteors[i].activeInHierarchy) {
				Meteors[i].transform.position = new Vector3(Random.Range(-2.2f, 2.2f), SpawnHeight, -3);
				Meteors[i].SetActive(true);
				break;
			}
		}
		StartCoroutine("MeteorsFall");
	}
}
