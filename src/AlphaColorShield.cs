/*
 * Ties this sprite's alpha to the parent PlayerPrefers' Resistance and, on the copy with
 * UpperSystem set, shows or hides a child shield from the same value.
 */
using UnityEngine;

public class AlphaColorShield : MonoBehaviour {
    SpriteRenderer thisSprite;
    PlayerPrefers thisPlayer;
    public GameObject childShield;
	public bool UpperSystem;
	void Start () {
        thisPlayer = GetComponentInParent<PlayerPrefers>();
        thisSprite = GetComponent<SpriteRenderer>();
	}
	
	void Update () {
        if (UpperSystem)
        {
            if (thisPlayer.Resistance > 8)
            {
                childShield.SetActive(true);
            }
            else
            {
                childShield.SetActive(false);
            }
        }

        // Alpha is Resistance / 10, so a Resistance of 10 gives full opacity; red, green and blue
        // stay at 1.
        thisSprite.color = new Vector4(1, 1, 1, thisPlayer.Resistance / 10);
	}
}
