/*
 * Swaps the shown sprite to an entry of Spritees, where Choice 1 selects the first entry.
 */
using UnityEngine;

public class ChangeCreditsTexture : MonoBehaviour {
	public Sprite[] Spritees;
	private SpriteRenderer thisSprite;
	void Awake () {
	}

	public void ChangeTextureCredit (int Choice) {
		GetComponent<SpriteRenderer>().sprite = Spritees[Choice - 1];
	}

	void Update () {
	}
}
