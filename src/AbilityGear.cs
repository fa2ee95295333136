/*
 * Opens and closes the ability gear menu: PopOut plays its pop-out animation, raises
 * PlayerShooting.GearOpened and slows time to a tenth, and PopIn undoes all three.
 */
using UnityEngine;

public class AbilityGear : MonoBehaviour {
	public GameObject AbilityGearObj;
	private Animator AbilityGearAnim;
	private bool Break;
	// Use this for initialization
	void Start () {
		AbilityGearAnim = AbilityGearObj.GetComponent<Animator>();
	}
	public void PopOut () {
		AbilityGearAnim.SetBool("PopOut", true);
		PlayerShooting.GearOpened = true;
		Time.timeScale = 0.1f;
	}
	public void PopIn () {
		AbilityGearAnim.SetBool("PopOut", false);
		PlayerShooting.GearOpened = false;
		Time.timeScale = 1f;
	}
}
