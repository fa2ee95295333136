/*
 * Text label refreshed every frame from MainGameManager values. The boolean flags choose which
 * value it shows, and if several are set, the last one checked wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowResourse : MonoBehaviour {
	public bool isCredits;
	public bool isBeacon;
	private Text thisText;
	public bool IsHp;
	public bool IsDamage;
	public bool HPCost;
	public bool DamageCost;
	// Use this for initialization
	void Start () {
		thisText = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if (IsHp) {
			thisText.text = "HP " + MainGameManager.PlayerHp.ToString();
		}
		if (IsDamage) {
			thisText.text = "Dmg " + MainGameManager.PlayerDamage.ToString();
		}
		if (HPCost) {
			// The upgrade price grows by 5 per HP point above 10, so HP 30 gives 600.
			thisText.text = (500f + 5f * (MainGameManager.PlayerHp - 10f)).ToString();
		}
		if (DamageCost) {
			thisText.text = (500f + 5f * (MainGameManager.PlayerDamage - 1f)).ToString();
		}
		if (isBeacon) {
			thisText.text = MainGameManager.BeaconAmount.ToString();

		}
		if (isCredits) {
			thisText.text = MainGameManager.Credits.ToString();
		}
	}
}
