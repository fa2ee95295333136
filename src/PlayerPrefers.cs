/*
 * Handles the player ship's health and collisions. Start loads HP and finds the effects container
 * and, in game, the slider. Each trigger contact is sorted by tag into pickups, damage, reflection
 * or weapon loot. A ship collision or the final HP check calls DestroyThis once, and Update ties
 * Resistance to the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPrefers : MonoBehaviour {
	public float HP;
	public Animator thisAnimator;
	public float Resistance;
	public GameObject SliderLogic;
	private Slider SliderCode;
	public bool InGame;
	public GameObject[] WeaponChilds;
	private EffectsContainer Effect;
	private RichocheteAndExplosion ThisRicko;
	public GameObject DeadText;
	private bool Destroyed;
	public GameObject DamageCanvas;
	private Animator DamageAnimator;
	private AudioSource[] thisAudio;

	void Awake() {
	}
	
	
	// Use this for initialization
	void Start () {
		DamageAnimator = DamageCanvas.GetComponent<Animator>();
		thisAudio = GetComponents<AudioSource>();
		thisAnimator = GetComponentInChildren<Animator>();
		thisAnimator.Play("Arrival");
		// HP defaults to 10 on the first run and is saved, so later runs read the stored value.
		if (PlayerPrefs.HasKey("PlayerHP")) {
			HP = PlayerPrefs.GetFloat("PlayerHP");
		}
		else {
			PlayerPrefs.SetFloat("PlayerHP", 10f);
			HP = PlayerPrefs.GetFloat("PlayerHP");
		}
		ThisRicko = GetComponentInChildren<RichocheteAndExplosion>();
		Effect = GameObject.FindGameObjectWithTag("GameManager").GetComponent<EffectsContainer>();
		if (InGame) {
			SliderLogic = GameObject.FindGameObjectWithTag("SliderMechanic");
			SliderCode = SliderLogic.GetComponent<Slider>();
		}
	}

	void OnTriggerEnter2D (Collider2D otherCollider) {
		if (otherCollider.CompareTag("Crystalis")) {
			MainGameManager.Credits++;
			Effect.LaunchCrystalisDust(transform.position);
			otherCollider.gameObject.SetActive(false);
		}
		if (otherCollider.CompareTag("EnemyShot")) {
			// At full slider (value 100, Resistance 10) enemy shots are reflected instead of
			// dealing damage: they are retagged PlayerShot and sent upward or re-angled. A shot
			// with neither movement script is left untouched.
			if (Resistance == 10) {
				 	if (otherCollider.GetComponent<SimpleMovingDown>() != null) {
			    		otherCollider.GetComponent<SimpleMovingDown>().speed = new Vector3(Random.Range(-1f, 1f), 1.2f, 0f);
			    		otherCollider.tag = "PlayerShot";
			    		thisAudio[5].Play();
			    	}
			    	else if (otherCollider.GetComponent<ShotMove1>() != null) {
			    		otherCollider.GetComponent<ShotMove1>().ChangeAngle();
			    		otherCollider.tag = "PlayerShot";
			    		thisAudio[5].Play();
			    	}		
			}
			else {
				//здесь hp
				HP -= otherCollider.GetComponent<WeaponPrefs>().Damage / Resistance;
				// Damage is divided by Resistance, so a shot of Damage 2 at slider 40 (Resistance
				// 4) removes 0.5 HP.
				DamageAnimator.Play("Damage");
				thisAudio[6].Play();
				otherCollider.gameObject.SetActive(false);
				ThisRicko.LaunchRicko();
			}
		}
		// Ramming an enemy ship destroys the player whatever the HP, and Destroyed keeps
		// DestroyThis from running twice.
		if (otherCollider.CompareTag("EnemyShip")) {
			if (!Destroyed) {
				Destroyed = true;
				DestroyThis();
			}
			DamageAnimator.Play("Damage");
			thisAudio[6].Play();
			otherCollider.gameObject.SetActive(false);
		}
		if (otherCollider.CompareTag("SpaceHazard")) {
			DamageAnimator.Play("Damage");
			thisAudio[6].Play();
			HP -= otherCollider.GetComponent<WeaponPrefs>().Damage / Resistance;	
		}
		if (otherCollider.CompareTag("EnemyExplosion")) {
			DamageAnimator.Play("Damage");
			thisAudio[6].Play();
			HP -= otherCollider.GetComponent<WeaponPrefs>().Damage / Resistance;
		}	
		if (otherCollider.CompareTag("FtagnBlackHole")) {
			DamageAnimator.Play("Damage");
			thisAudio[6].Play();
			HP -= otherCollider.GetComponent<WeaponPrefs>().Damage / Resistance;
		}
		// ChooseTypeOfWeapon 0, 1 and 2 start the rocket, minigun and laser-shot bursts on
		// PlayerShooting. Any other value only plays the sound and consumes the loot.
		if (otherCollider.CompareTag("WeaponLoot")) {
			thisAudio[4].Play();
			//ChooseWeapon
			int i = otherCollider.GetComponent<GearWeaponScript>().ChooseTypeOfWeapon;
			switch (i) {
				case 0:
					GetComponent<PlayerShooting>().StartCoroutine("StartRocketAttack");
					break;
				case 1:
					GetComponent<PlayerShooting>().StartCoroutine("StartMiniGunAttack");
					break;
				case 2:
					GetComponent<PlayerShooting>().StartCoroutine("StartShots");
					break;
			}			
			otherCollider.gameObject.SetActive(false);
		}
		if (HP <= 0 && !Destroyed) {
			Destroyed = true;
			DestroyThis();
		}
	}
	/// <summary>
	/// Ends the run: it posts the score, counts a death and starts the return to base. It then
	/// plays an explosion just in front of the ship, saves stats, disables shooting and removes the
	/// ship.
	/// </summary>
	public void DestroyThis() {
		GoogleAuth.PostShipsScore();
		MainGameManager.Deads++;
		DeadText.GetComponent<LoadBase>().StartCoroutine("LoadBaseNow");
		Effect.LaunchDestroyExplosion(transform.position + new Vector3(0f, 0f, -1f));
		MainGameManager.SaveGameStat();
		GetComponent<PlayerShooting>().enabled = false;
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
		if (InGame) {
			// Outside a game, Resistance keeps its Inspector value.
			Resistance = SliderCode.value / 10f;
		}
	}
}
