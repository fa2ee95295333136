/*
 * Pools enemy, drone, double and circular missiles. Start creates every copy inactive, and each
 * Launch method reuses the first inactive copy of its kind, places it from the caller and
 * activates it. A Launch returns the copy it used, or null when every copy of that kind is active,
 * so no missile appears until one deactivates. Double and circular missiles start the
 * DisableObject AblePause timer; enemy and drone shots do not. ChangeDamage rescales enemy shot
 * damage from the static RowCreator.WaveCounter.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
public class BulletsContainer : MonoBehaviour {
    public GameObject[] Shot;
    public GameObject DoubleMissle;
    public int ShotsAmount;
    private List<GameObject> ListOfEnemyShot = new List<GameObject>();
    private List<GameObject> ListOfDronShot = new List<GameObject>();
    private List<GameObject> ListOfDoubleMissle = new List<GameObject>();

    public GameObject CircleMissle;
    private List<GameObject> CircleMissles = new List<GameObject>();
    /// <summary>
    /// Only the plain enemy shots are changed. WaveCounter is an int, so WaveCounter / 10 is
    /// integer division: wave 20 and wave 25 both give 0.5 + 2 = 2.5.
    /// </summary>
    public void ChangeDamage() {
        for (int i = 0; i < ListOfEnemyShot.Count; i++) {
            ListOfEnemyShot[i].GetComponent<WeaponPrefs>().Damage = 0.5f + RowCreator.WaveCounter / 10;
        }
    }
    void Start ()
    {
        // ShotsAmount sets both the enemy shot and double missile pool sizes; drone shots come
        // from Shot[1] and are fixed at 5, circular missiles at 8.
        for(int i = 0;i < ShotsAmount;i++)
        {
            GameObject a = Instantiate(Shot[0]) as GameObject;
            a.SetActive(false);
            ListOfEnemyShot.Add(a);
            GameObject b = Instantiate(DoubleMissle) as GameObject;
            b.SetActive(false);
            ListOfDoubleMissle.Add(b);
        }
        for(int i =0;i <5;i++)
        {
            GameObject b = Instantiate(Shot[1]) as GameObject;
            b.SetActive(false);
            ListOfDronShot.Add(b);
        }
        for(int i = 0;i <8;i++)
        {
            GameObject a = Instantiate(CircleMissle) as GameObject;
            a.SetActive(false);
            CircleMissles.Add(a);
        }
    }
    public GameObject LaunchDoubleMissle(GameObject CallerPos)
    {
        for (int i = 0; i < ListOfDoubleMissle.Count; i++)
        {
            if (!ListOfDoubleMissle[i].activeInHierarchy)
            {
                // The missile faces 90 degrees further round the z axis than the caller.
                ListOfDoubleMissle[i].transform.eulerAngles = CallerPos.transform.eulerAngles + new Vector3(0, 0, 90);
                ListOfDoubleMissle[i].tag = "EnemyShot";
                ListOfDoubleMissle[i].transform.position = CallerPos.transform.position;
                ListOfDoubleMissle[i].SetActive(true);
                // AblePause is started by name after activation, since a coroutine cannot start on
                // an inactive object; it deactivates the missile after its TimeUntilDestroy.
                ListOfDoubleMissle[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return (ListOfDoubleMissle[i]);
            }
        }
        return null;
    }
    public GameObject LaunchEnemyMissle(Vector3 CallerPos)
    {
        for (int i = 0; i < ListOfEnemyShot.Count; i++)
        {
            if (!ListOfEnemyShot[i].activeInHierarchy)
            {
                // Speed is reset to straight down at 1.5 on each reuse.
                ListOfEnemyShot[i].GetComponent<SimpleMovingDown>().speed =new Vector3(0,-1.5f,0);
                ListOfEnemyShot[i].tag = "EnemyShot";
                ListOfEnemyShot[i].transform.position = CallerPos;
                ListOfEnemyShot[i].SetActive(true);
                return (ListOfEnemyShot[i]);
            }
        }
        return null;
    }
    public GameObject LaunchEnemyMissleCirclular(GameObject Caller,Vector3 AddRot)
    {
        for (int i = 0; i < CircleMissles.Count; i++)
        {
            if (!CircleMissles[i].activeInHierarchy)
            {
                CircleMissles[i].transform.eulerAngles = Caller.transform.eulerAngles - AddRot;
                CircleMissles[i].tag = "EnemyShot";
                CircleMissles[i].transform.position = Caller.transform.position ;
                CircleMissles[i].SetActive(true);
                CircleMissles[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return (CircleMissles[i]);
            }
        }
        return null;
    }
    public GameObject LaunchDronMissle(Vector3 CallerPos)
    {
        for (int i = 0; i < ListOfDronShot.Count; i++)
        {
            if (!ListOfDronShot[i].activeInHierarchy)
            {
                ListOfDronShot[i].transform.position = CallerPos;
                ListOfDronShot[i].SetActive(true);
                return (ListOfDronShot[i]);
            }
        }
        return null;
    }
	void Update ()
    {
		
	}
}
