/*
 * Pickup that acts when the player touches it. A passive bonus adds one charge to a weapon
 * button's counter, and an active bonus spawns its effect at once. In both cases the pickup then
 * hides itself.
 */
using UnityEngine;

public class BonusWeaponsScipt : MonoBehaviour {
	// Use this for initialization
	public bool ActiveBonus;
	public int TypeOfBonus;
	public GameObject Dron;
	private GameObject Button;
	public GameObject Shield;
	void Start () {
		// Types 0, 1 and 2 find their counter button by tag once. Types 3 and 4 leave Button null
		// and only run the ActiveBonus branch.
		switch (TypeOfBonus) {
			case 0:
				Button = GameObject.FindGameObjectWithTag("CasseteButton");
				break;
			case 1:
				Button = GameObject.FindGameObjectWithTag("NuclearButton");
				break;
			case 2:
				Button = GameObject.FindGameObjectWithTag("LasserButton");
				break;
		}
	}
	void OnTriggerEnter2D (Collider2D otherCollider) {
		if (otherCollider.CompareTag("Player")) {
			if (!ActiveBonus) {
				Button.GetComponent<WeaponCounter>().AmountOfThisWeapon++;
			}
			else {
				switch (TypeOfBonus) {
					case 3:
						Instantiate(Dron);
						break;
					case 4:
						// The shield bonus places four shields in a row at x -1.9, -0.7, 0.7 and
						// 1.9, all at the same height and depth.
						Instantiate(Shield, new Vector3 (-1.9f, -0.57f, -3f), Quaternion.identity);
						Instantiate(Shield, new Vector3 (1.9f, -0.57f, -3f), Quaternion.identity);
						Instantiate(Shield, new Vector3 (0.7f, -0.57f, -3f), Quaternion.identity);
						Instantiate(Shield, new Vector3 (-0.7f, -0.57f, -3f), Quaternion.identity);
						break;
				}
			}
			// The pickup is deactivated rather than destroyed, whichever branch ran.
			gameObject.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
