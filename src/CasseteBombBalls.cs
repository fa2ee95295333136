/*
 * Cluster fragment that drifts in a random direction at a fixed speed. After a random delay of two
 * to four seconds it spawns an explosion and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class CasseteBombBalls : MonoBehaviour {
	private Vector3 Direction;
	public GameObject Explosion;
	public float speed;
	// Use this for initialization
	void Start () {
		Direction = new Vector3 (Random.Range(-1f, 1f), Random.Range(-1f, 1f), -2f);
		StartCoroutine("TimeUntilExplosion");
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += Direction * Time.deltaTime * speed;
	}
	IEnumerator TimeUntilExplosion() {
		yield return new WaitForSeconds(Random.Range(2f, 4f));
		Instantiate(Explosion, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
