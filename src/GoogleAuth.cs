/*
 * Reports the wave counter as a score and an achievement as complete through Social, ignoring
 * success.
 */
using UnityEngine;

public class GoogleAuth : MonoBehaviour {
	public static void PostShipsScore () {
		Social.ReportScore(RowCreator.WaveCounter, "leaderboard_ships", (bool success) => { });
	}
	public static void PostAchievment (int number) {
		Social.ReportProgress("achievement_" + number, 100.0, (bool success) => { });
	}
}
