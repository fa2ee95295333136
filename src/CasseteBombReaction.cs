using UnityEngine;
using System.Collections;

public class CasseteBombReaction : MonoBehaviour {
	public GameObject CasseteBall;
	// Use this for initialization
	void Start () {
		StartCoroutine("WaitForAttack");
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// After 2 to 3.5 s it releases i + 2 = 6 balls at its position, then removes itself.
	/// </summary>
	IEnumerator WaitForAttack() {
		int i = 4;
		yield return new WaitForSeconds(Random.Range(2f, 3.5f));
		int j = 0;
		while (j < i + 2) {
			Instantiate(CasseteBall, transform.position, Quaternion.identity);
			j++;
		}
		Destroy(gameObject);
	}
}
