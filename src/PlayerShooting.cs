/*
 * Player weapons built on object pools. Start reads the saved damage, fills four pools from Shot
 * and, after 0.8 seconds, begins an endless Attack loop of kinetic shots timed by the slider.
 * Launch methods reuse a pool's first inactive object. The burst coroutines are started by name
 * from PlayerPrefers on weapon pickup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerShooting : MonoBehaviour {
	public GameObject[] Shot;
	public int ShotsAmount;
	public static bool GearOpened;
	public GameObject SliderLogic;
  	private Slider SliderCode;
  	private float time;
  	private List <GameObject> ListOfKeeneticShot = new List<GameObject>();
	private List <GameObject> ListOfMiniGun = new List<GameObject>();
	private List <GameObject> ListOfRockets = new List<GameObject>();
	private List <GameObject> ListOfShots = new List<GameObject>();
	private float DamageAmount;
	private Animator ThisAnim;
	private AudioSource[] thisAudio;
	void Start () {
		thisAudio = GetComponents<AudioSource>();
		ThisAnim = GetComponentInChildren<Animator>();
		SliderLogic = GameObject.FindGameObjectWithTag("SliderMechanic");
  		SliderCode = SliderLogic.GetComponent<Slider>();
		// A stored damage of 0 is treated like a missing value and reset to 1.
		if (PlayerPrefs.HasKey("PlayerDamage") && PlayerPrefs.GetFloat("PlayerDamage") != 0) {
			DamageAmount = PlayerPrefs.GetFloat("PlayerDamage");
		}
		else {
			PlayerPrefs.SetFloat("PlayerDamage", 1f);
			DamageAmount = PlayerPrefs.GetFloat("PlayerDamage");
		}
		// Pool sizes are ShotsAmount kinetic shots carrying the damage, ShotsAmount + 10 bullets,
		// and four each of rockets and laser shots, so Shot needs at least four prefabs.
		for (int i = 0; i < ShotsAmount; i++) {
			GameObject dummyShot = Instantiate(Shot[0]) as GameObject;
			dummyShot.GetComponent<WeaponPrefs>().Damage = DamageAmount;
			dummyShot.SetActive(false);
			ListOfKeeneticShot.Add(dummyShot);
		}
		for (int i = 0; i < ShotsAmount + 10; i++) {
			GameObject dummyBullet = Instantiate(Shot[1]) as GameObject;
			dummyBullet.SetActive(false);
			ListOfMiniGun.Add(dummyBullet);
		}
		for (int i = 0; i < 4; i++) {
			GameObject dummyRocket = Instantiate(Shot[2]) as GameObject;
			dummyRocket.SetActive(false);
			ListOfRockets.Add(dummyRocket);
			GameObject dummyLaser = Instantiate(Shot[3]) as GameObject;
			dummyLaser.SetActive(false);
			ListOfShots.Add(dummyLaser);
		}
		StartCoroutine("WaitBeforeAttack");
	}
	IEnumerator WaitBeforeAttack () {
		yield return new WaitForSeconds(0.8f);
		StartCoroutine("Attack");
	}
	/// <summary>
	/// Each cycle waits time seconds, fires one kinetic shot and starts a new Attack, so slider
	/// changes take effect on the next shot.
	/// </summary>
	IEnumerator Attack () {
		yield return new WaitForSeconds(time);
		LaunchPlayerMissle();
		StartCoroutine("Attack");
	}

	/// <summary>
	/// Activates the first inactive pooled shot at the ship and returns it. When every shot is in
	/// flight it plays no sound and returns null, and the other Launch methods work the same way
	/// with their own pool, sound and CallerPos.
	/// </summary>
	public GameObject LaunchPlayerMissle () {
		for (int i = 0; i < ListOfKeeneticShot.Count; i++) {
			if (!ListOfKeeneticShot[i].activeInHierarchy) {
				thisAudio[0].Play();
				ListOfKeeneticShot[i].transform.position = transform.position;
				ListOfKeeneticShot[i].SetActive(true);
				return ListOfKeeneticShot[i];
			}
		}
		return null;
	}
	public GameObject LaunchRocket (Vector3 CallerPos) {
		for (int i = 0; i < ListOfRockets.Count; i++) {
			if (!ListOfRockets[i].activeInHierarchy) {
				thisAudio[3].Play();
				ListOfRockets[i].transform.position = CallerPos;
				ListOfRockets[i].SetActive(true);
				return ListOfRockets[i];
			}
		}
		return null;
	}
	public GameObject LaunchShot(Vector3 CallerPos) {
		for (int i = 0; i < ListOfShots.Count; i++) {
			if (!ListOfShots[i].activeInHierarchy) {
				thisAudio[1].Play();
				ListOfShots[i].transform.position = CallerPos;
				ListOfShots[i].SetActive(true);
				return ListOfShots[i];
			}
		}
		return null;
	}
	public GameObject LaunchMinigun (Vector3 CallerPos) {
		for (int i = 0; i < ListOfMiniGun.Count; i++) {
			if (!ListOfMiniGun[i].activeInHierarchy) {
				thisAudio[2].Play();
				ListOfMiniGun[i].transform.position = CallerPos;
				ListOfMiniGun[i].SetActive(true);
				return ListOfMiniGun[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Fires one bullet every 0.1 seconds until the 10-second budget runs out, about 100 attempts,
	/// and attempts made while the pool is empty fire nothing.
	/// </summary>
	IEnumerator StartMiniGunAttack () {
		float timer = 10f;
		while (timer > 0f) {
			yield return new WaitForSeconds(0.1f);
			LaunchMinigun(transform.position);
			timer -= 0.1f;
		}
	}
	/// <summary>
	/// Fires bursts of four laser shots 0.1 seconds apart, half a unit above the ship, for about 10
	/// seconds.
	/// </summary>
	IEnumerator StartShots () {
		float timer = 10f;
		while (timer > 0f) {
			yield return new WaitForSeconds(0.1f);
			LaunchShot(transform.position + new Vector3(0f, 0.5f, 0f));
			yield return new WaitForSeconds(0.1f);
			LaunchShot(transform.position + new Vector3(0f, 0.5f, 0f));
			yield return new WaitForSeconds(0.1f);
			LaunchShot(transform.position + new Vector3(0f, 0.5f, 0f));
			yield return new WaitForSeconds(0.1f);
			LaunchShot(transform.position + new Vector3(0f, 0.5f, 0f));
			timer -= 0.4f;
		}
	}
	/// <summary>
	/// The budget of 15 drops by 3.6 per burst (15, 11.4, 7.8, 4.2, 0.6), giving five bursts of
	/// four rockets, each after a 3-second pause.
	/// </summary>
	IEnumerator StartRocketAttack () {
		float timer = 15f;
		while (timer > 0f) {
			yield return new WaitForSeconds(3f);
			LaunchRocket(transform.position);
			yield return new WaitForSeconds(0.2f);
			LaunchRocket(transform.position);
			yield return new WaitForSeconds(0.2f);
			LaunchRocket(transform.position);
			yield return new WaitForSeconds(0.2f);
			LaunchRocket(transform.position);
			timer -= 3.6f;
		}
	}
	void Update () {
		// A slider value of 10 gives a 0.2-second firing interval, and higher values fire more
		// slowly.
		time = SliderCode.value / 50f;
	}
}
