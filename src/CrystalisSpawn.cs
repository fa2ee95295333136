/*
 * Keeps a pool of crystal objects and drops one at random intervals: Start fills the pool, then
 * StartCrystalsFall waits, activates the first inactive crystal and restarts itself by name for
 * the next round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrystalisSpawn : MonoBehaviour {
    public GameObject[] CrystalisForms;
    public float TimeMin;
    private List<GameObject> CrystalisList = new List<GameObject>();
	// Use this for initialization
	void Start () {
        for(int i = 0;i < CrystalisForms.Length; i++)
        {
            // The pool has one slot per form, but each slot takes a random form, so some forms can
            // repeat and others be absent.
            GameObject a = Instantiate(CrystalisForms[Random.Range(0,CrystalisForms.Length)]) as GameObject;
            a.SetActive(false);
            CrystalisList.Add(a);
        }
        StartCoroutine("StartCrystalsFall");
	}
    private IEnumerator StartCrystalsFall()
    {
        yield return new WaitForSeconds(Random.Range(TimeMin,TimeMin + 15));
        for(int i = 0;i < CrystalisList.Count; i++)
        {
            if(!CrystalisList[i].activeInHierarchy)
            {
                // If every crystal is already active, this round places nothing.
                CrystalisList[i].transform.position = new Vector3(Random.Range(-2.2f,2.2f),transform.position.y,-4);
                CrystalisList[i].SetActive(true);
                break;
            }
        }
        StartCoroutine("StartCrystalsFall");
    }
	// Update is called once per frame
	void Update () {
		
	}
}
