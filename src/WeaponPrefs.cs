using UnityEngine;

public class WeaponPrefs : MonoBehaviour {
	public float Damage;
	// A hit uses the shot up; an explosion stays for its own time.
	public float Hit () {
		DiActive blast = GetComponent<DiActive>();
		if (blast == null || !blast.explosion) {
			gameObject.SetActive(false);
		}
		return Damage;
	}
}
