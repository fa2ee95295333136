/*
 * Rocket that, on hitting an enemy ship, plays an explosion effect where it is and deactivates
 * itself for reuse.
 */
using UnityEngine;

public class GearRocket : MonoBehaviour {
	private EffectsContainer Effects;
	// Use this for initialization
	void Start () {
		Effects =  GameObject.FindGameObjectWithTag("GameManager").GetComponent<EffectsContainer>();
	}
	
	void OnTriggerEnter2D(Collider2D othercollider) {
		if (othercollider.tag == "EnemyShip") {
			Effects.LaunchPlayerExplosion(transform.position);
			gameObject.SetActive(false);
		}
	}
}
