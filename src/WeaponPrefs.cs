using UnityEngine;

public class WeaponPrefs : MonoBehaviour {
	public float Damage;
}
