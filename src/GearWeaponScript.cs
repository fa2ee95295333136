/*
 * SetupWeapon draws 0, 1 or 2, since the integer Range excludes 3.
 */
using UnityEngine;

public class GearWeaponScript : MonoBehaviour {
	public int ChooseTypeOfWeapon;
	// 0 rockets, 1 minigun, 2 shots.
	public void SetupWeapon () {
		ChooseTypeOfWeapon = Random.Range(0, 3);
	}
}
