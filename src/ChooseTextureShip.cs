/*
 * Sets a random sprite from the small, mid or big set chosen by the TypeOfShips argument; nothing
 * happens at Start, so the sprite changes only when ChangeTextureForShip is called.
 */
using UnityEngine;

public class ChooseTextureShip : MonoBehaviour {
    private int ChooseForTexture;
    public Sprite[] SpritesSmall;
    public Sprite[] SpritesMid;
    public Sprite[] SpritesBig;
	// Use this for initialization
	void Start () {
        
	}
    public void ChangeTextureForShip(int TypeOfShips)
    {
        // Only 0, 1 and 2 are handled; any other value leaves the current sprite in place.
        switch (TypeOfShips)
        {
            case 0:
                ChooseForTexture = Random.Range(0, SpritesSmall.Length);
                GetComponent<SpriteRenderer>().sprite = SpritesSmall[ChooseForTexture];
                break;
            case 1:
                ChooseForTexture = Random.Range(0,SpritesMid.Length);
                GetComponent<SpriteRenderer>().sprite = SpritesMid[ChooseForTexture];
                break;
            case 2:
                ChooseForTexture = Random.Range(0,SpritesBig.Length);
                GetComponent<SpriteRenderer>().sprite = SpritesBig[ChooseForTexture];
                break;
        }
    }
}
