/*
 * Enemy ship behaviour. Awake caches the manager's bullet and effect containers. RowCreator's
 * ships start firing through SetUpShip, and bosses start in Start. Player shots lower HP on
 * contact, and Update turns HP at or below zero into effects, credits, a possible weapon gear,
 * deactivation and a count decrease on the parent's RowCreator.
 */
using UnityEngine;
using System.Collections;

public class EnemyPrefers : MonoBehaviour {
	public float HP;
	public int TypeOfShip;
	public bool Boss;
	public float FireTime;
	public GameObject Lasser;
	private BulletsContainer Bullets;
	private EffectsContainer Effects;
	// Awake, since RowCreator calls SetUpShip before Start.
	void Awake () {
		GameObject manager = GameObject.FindGameObjectWithTag("GameManager");
		Bullets = manager.GetComponent<BulletsContainer>();
		Effects = manager.GetComponent<EffectsContainer>();
	}
	void Start () {
		if (Boss) {
			StartCoroutine("BossAttack");
		}
	}
	public void SetUpShip (int type) {
		TypeOfShip = type;
		// On wave 2, a type 1 ship gets 3 + 2 + 2 = 7 HP.
		HP = 3 + RowCreator.WaveCounter + 2 * type;
		GetComponent<ChooseTextureShip>().ChangeTextureForShip(type);
		StartCoroutine("Attack");
	}
	IEnumerator Attack () {
		// The float range gives 3 to 6 seconds when FireTime is 3; the routine restarts itself
		// until it is stopped.
		yield return new WaitForSeconds(Random.Range(FireTime, FireTime * 2));
		Bullets.LaunchEnemyMissle(transform.position);
		StartCoroutine("Attack");
	}
	IEnumerator BossAttack () {
		yield return new WaitForSeconds(FireTime);
		for (int i = 0; i < 5; i++) {
			Bullets.LaunchEnemyMissleCirclular(gameObject, new Vector3(0, 0, -60 + 30 * i));
		}
		GameObject lasser = Instantiate(Lasser) as GameObject;
		lasser.GetComponent<LasserScript>().EnemyCall(transform, new Vector3(0, -1f, 0));
		StartCoroutine("BossAttack");
	}
	void OnTriggerEnter2D (Collider2D otherCollider) {
		if (otherCollider.CompareTag("PlayerShot")) {
			HP -= otherCollider.GetComponent<WeaponPrefs>().Hit();
			Effects.LaunchDamageExplosion(otherCollider.transform.position);
		}
	}
	// HP is checked here because lasers lower it without a message.
	void Update () {
		if (HP <= 0) {
			Effects.LaunchDestroyExplosion(transform.position);
			// A type 0 ship pays 1 credit; a type 2 ship pays 3.
			Effects.LaunchCredit(transform.position, TypeOfShip + 1);
			MainGameManager.Credits += TypeOfShip + 1;
			// The integer Range excludes 10, so a gear drops one time in ten.
			if (Random.Range(0, 10) == 0) {
				Effects.LaunchWeaponGear(transform.position);
			}
			gameObject.SetActive(false);
			transform.parent.GetComponent<RowCreator>().DecreaseCount();
		}
	}
}
