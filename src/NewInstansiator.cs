/*
 * Spawns scenery in one of two modes. With Star set it pools three objects and, after each wait,
 * activates the first inactive one at a random x; otherwise it cycles a single object, placing it
 * at a random x, showing it for TimeUntilDestroy seconds, hiding it and repeating. Both loops
 * restart themselves by name after each round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewInstansiator : MonoBehaviour {
    public float TimeUntilDestroy;
    public GameObject ObjectToSpawn;

    GameObject obj;
    public bool Star;
    private List<GameObject> Objects = new List<GameObject>();
	void Start () {
        if(Star)
        {
            for(int i = 0;i <3;i++)
            {
                GameObject A = Instantiate(ObjectToSpawn) as GameObject;
                A.SetActive(false);
                Objects.Add(A);
            }
            StartCoroutine("SpawnStars");
        }
        else
        {
            // The x chosen here is replaced as soon as SpawnObjects runs, which moves the object
            // to a random x from -3.3 to 3.3.
            obj = Instantiate(ObjectToSpawn, new Vector3(Random.Range(-5, 7f), transform.position.y, transform.position.z), transform.rotation) as GameObject;
            obj.SetActive(false);
            StartCoroutine("SpawnObjects");
        }
	}
    private IEnumerator SpawnStars()
    {
        // With two int arguments Random.Range excludes 35, so the wait is a whole number of
        // seconds from 20 to 34.
        yield return new WaitForSeconds(Random.Range(20,35));
        for(int i = 0;i < 3;i++)
        {
            if(!Objects[i].activeInHierarchy)
            {
                Objects[i].transform.position = new Vector3(Random.Range(-5f,7f),transform.position.y,transform.position.z);
                Objects[i].SetActive(true);
                Objects[i].GetComponent<ChangeTextureFunc>().ChangeTexture();
                break;
            }
        }
        StartCoroutine("SpawnStars");

    }
    private IEnumerator SpawnObjects()
    {
        obj.transform.position = new Vector3(Random.Range(-3.3f, 3.3f), transform.position.y, transform.position.z);
        obj.SetActive(true);
        obj.GetComponent<ChangeTextureFunc>().ChangeTexture();
        yield return new WaitForSeconds(TimeUntilDestroy);
        obj.SetActive(false);
        StartCoroutine("SpawnObjects");
    }
}
