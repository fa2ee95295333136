/*
 * Fighter behaviour: caches the manager's containers in Awake, and fires a double missile every
 * FireTime seconds while LaunchFightersNew runs. A PlayerShot hit subtracts its Hit() value; at
 * zero HP or less, the fighter shows a destroy explosion and deactivates.
 */
using UnityEngine;
using System.Collections;

public class FightersPrefers : MonoBehaviour {
	public float HP;
	public float FireTime;
	private BulletsContainer Bullets;
	private EffectsContainer Effects;
	void Awake () {
		GameObject manager = GameObject.FindGameObjectWithTag("GameManager");
		Bullets = manager.GetComponent<BulletsContainer>();
		Effects = manager.GetComponent<EffectsContainer>();
	}
	IEnumerator LaunchFightersNew () {
		yield return new WaitForSeconds(FireTime);
		Bullets.LaunchDoubleMissle(gameObject);
		StartCoroutine("LaunchFightersNew");
	}
	void OnTriggerEnter2D (Collider2D otherCollider) {
		if (otherCollider.CompareTag("PlayerShot")) {
			HP -= otherCollider.GetComponent<WeaponPrefs>().Hit();
			if (HP <= 0) {
				Effects.LaunchDestroyExplosion(transform.position);
				gameObject.SetActive(false);
			}
		}
	}
}
