/*
 * Counter for one special weapon. Update writes the count into the child Text found in Start;
 * LaunchWeapon, while the gear is open, spends one and spawns Weapon at the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponCounter : MonoBehaviour {
	public int AmountOfThisWeapon;
	public GameObject Weapon;
	private Text ChildText;
	void Start () {
		ChildText = GetComponentInChildren<Text>();
	}
	void Update () {
		ChildText.text = AmountOfThisWeapon.ToString();
	}
	// Called by the button's click.
	public void LaunchWeapon () {
		if (PlayerShooting.GearOpened && AmountOfThisWeapon > 0) {
			AmountOfThisWeapon--;
			Instantiate(Weapon, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
	}
}
