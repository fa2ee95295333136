/*
 * Pools Amount fighter copies and, once LaunchFighters is started from outside, sends them out
 * from this object's position after a 25 to 40 second wait, restarting itself after each round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FightersContainer : MonoBehaviour {
    public GameObject Fighter;
    public int Amount;
    public bool LeftSide;
    private List<GameObject> Fighters = new List<GameObject>();
	// Use this for initialization
	void Start () {
		for (int i = 0;i < Amount; i++)
        {
            GameObject A = Instantiate(Fighter) as GameObject;
            A.SetActive(false);
            A.transform.rotation = Quaternion.identity;
            Fighters.Add(A);
        }
	}
   private IEnumerator LaunchFighters()
    {
        yield return new WaitForSeconds(Random.Range(25f,40f));
        // Only inactive fighters launch, 0.6 seconds apart; active ones are skipped without
        // waiting.
        for (int i = 0; i < Amount; i++)
        {
            if(!Fighters[i].activeInHierarchy)
            {
                Fighters[i].transform.position = transform.position;
                Fighters[i].SetActive(true);
                Fighters[i].GetComponent<FightersPrefers>().StartCoroutine("LaunchFightersNew");
                // HP grows with the static wave count: wave 12 gives 3 + 12 = 15.
                Fighters[i].GetComponent<FightersPrefers>().HP = 3 + RowCreator.WaveCounter;
                if(LeftSide)
                {
                    Fighters[i].GetComponent<CircularMoving>().RightSide = LeftSide;
                }
                Fighters[i].GetComponent<ChangeTextureFunc>().ChangeTexture();
                Fighters[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                yield return new WaitForSeconds(0.6f);
            }
        }
        StartCoroutine("LaunchFighters");
    }
	// Update is called once per frame
	void Update () {
		
	}
}
