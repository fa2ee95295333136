/*
 * Gives the object a random sprite from Sprites, and optionally a random uniform scale, once at
 * Start and again whenever ChangeTexture is called, as the pools do on reuse.
 */
using UnityEngine;

public class ChangeTextureFunc : MonoBehaviour {
    public Sprite[] Sprites;
    private int ChooseForTexture;
    public bool IsShip;
    public bool NeedRandomScaler;
    public bool smallPlanet;
	// Use this for initialization
	void Start () {
        ChangeTexture();
	}
    public void ChangeTexture()
    {
        // The int Random.Range excludes its upper bound, so any index from 0 to Length - 1 can
        // come up.
        ChooseForTexture = Random.Range(0,Sprites.Length);
        GetComponent<SpriteRenderer>().sprite = Sprites[ChooseForTexture];
        if(NeedRandomScaler)
        {
            float NewScaler ;
            if(!smallPlanet)
            {
                GetComponent<SpriteRenderer>().sprite = Sprites[ChooseForTexture];
                // Float Random.Range includes both ends; a small planet scales from 1 to 2
                // instead.
                NewScaler = Random.Range(0.8f, 1.5f);
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = Sprites[ChooseForTexture];
                NewScaler = Random.Range(1f, 2f);
            }
            transform.localScale = new Vector3(NewScaler, NewScaler, NewScaler);
        }
    }
}
