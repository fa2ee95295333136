/*
 * Ricochet flash: LaunchRicko picks one of the first two sprites at random, since the integer
 * Random.Range excludes 2, and replays the Richoshet animation.
 */
using UnityEngine;

public class RichocheteAndExplosion : MonoBehaviour {
	private Animator thisAnim;
	public Sprite[] RickSprite;
	private SpriteRenderer thisspriterender;
	void Start () {
		thisspriterender = GetComponent<SpriteRenderer>();
		thisAnim = GetComponent<Animator>();
	}
	public void LaunchRicko() {
		int i = Random.Range(0, 2);
		thisspriterender.sprite = RickSprite[i];
		thisAnim.Play("Richoshet");
	}

	// Update is called once per frame
	void Update () {

	}
}
