/*
 * Holds the player's lasting stats in static fields that every script shares. Awake reads them
 * from PlayerPrefs, defaulting to 10 HP, 1 damage and zero for the rest. SaveGameStat writes them
 * back, lets TimerScript save its own value, then writes the prefs to disk.
 */
using UnityEngine;

public class MainGameManager : MonoBehaviour {
	public static float PlayerHp;
	public static float PlayerDamage;
	public static float probability;
	public static int Credits;
	public static int Deads;
	public static int BeaconAmount;
	void Awake () {
		PlayerHp = PlayerPrefs.GetFloat("PlayerHP", 10f);
		PlayerDamage = PlayerPrefs.GetFloat("PlayerDamage", 1f);
		probability = PlayerPrefs.GetFloat("probability", 0f);
		Credits = PlayerPrefs.GetInt("Credits", 0);
		Deads = PlayerPrefs.GetInt("Deads", 0);
		BeaconAmount = PlayerPrefs.GetInt("BeaconAmount", 0);
	}
	public static void SaveGameStat () {
		PlayerPrefs.SetFloat("PlayerHP", PlayerHp);
		PlayerPrefs.SetFloat("PlayerDamage", PlayerDamage);
		PlayerPrefs.SetFloat("probability", probability);
		PlayerPrefs.SetInt("Credits", Credits);
		PlayerPrefs.SetInt("Deads", Deads);
		PlayerPrefs.SetInt("BeaconAmount", BeaconAmount);
		TimerScript.SaveTimer();
		PlayerPrefs.Save();
	}
}
