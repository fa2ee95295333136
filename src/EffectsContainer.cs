/*
 * Pools every visual effect. Start creates each kind inactive, and each Launch method takes the
 * first inactive copy of its kind, moves it to the given position, activates it, runs any per-kind
 * setup and then starts the DisableObject AblePause timer that deactivates it again. A Launch
 * returns the copy it used, or null when all copies of that kind are active, in which case the
 * effect is skipped. Pools are searched in list order, so the earliest free copy is reused first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EffectsContainer : MonoBehaviour
{
    public GameObject EnemyRocketExplosion;
    public GameObject DamageExplosion;
    public GameObject PlayerExplosion;
    public int ExplosionsAmount;
    public GameObject DestroyExplosion;
    public GameObject CrystalisDust;
    public GameObject CreditVisual;
    public GameObject WeaponGear;

    /// <summary>
    /// A copy counts as free only while activeInHierarchy is false; nothing else marks it as in
    /// use.
    /// </summary>
    private List<GameObject> ListOfEnemyRocketExplosions = new List<GameObject>();
    private List<GameObject> ListOfDamageExplosions = new List<GameObject>();
    private List<GameObject> ListOfDestroyExplosions = new List<GameObject>();
    private List<GameObject> ListOfCrystalisDust = new List<GameObject>();
    private List<GameObject> ListOfCreditsVisual = new List<GameObject>();
    private List<GameObject> ListOfPlayerExplosion = new List<GameObject>();
    private List<GameObject> ListOfWeaponGears = new List<GameObject>();

    // Use this for initialization
    void Start ()
    {
        // Weapon gears and crystal dust get 4 copies, player explosions 3 and damage explosions 8;
        // the rocket, destroy and credit pools each get ExplosionsAmount.
        for (int i = 0; i < 4; i++)
        {
            var A = Instantiate(WeaponGear) as GameObject;
            A.SetActive(false);
            ListOfWeaponGears.Add(A);
        }
        for (int i = 0;i < 3; i++)
        {
            var A = Instantiate(PlayerExplosion) as GameObject;
            A.SetActive(false);
            ListOfPlayerExplosion.Add(A);
        }
        // One loop fills three pools, so an ExplosionsAmount of 0 makes rocket, destroy and credit
        // launches always return null.
        for(int i = 0;i < ExplosionsAmount;i++)
        {
            GameObject A = Instantiate(EnemyRocketExplosion) as GameObject;
            A.SetActive(false);
            ListOfEnemyRocketExplosions.Add(A);
            GameObject C = Instantiate(DestroyExplosion) as GameObject;
            C.SetActive(false);
            ListOfDestroyExplosions.Add(C);
            GameObject E = Instantiate(CreditVisual) as GameObject;
            E.SetActive(false);
            ListOfCreditsVisual.Add(E);
        }
        for(int i = 0;i <8;i++)
        {
            GameObject B = Instantiate(DamageExplosion) as GameObject;
            B.SetActive(false);
            ListOfDamageExplosions.Add(B);
        }
        for (int i = 0; i < 4; i++)
        {
            GameObject B = Instantiate(CrystalisDust) as GameObject;
            B.SetActive(false);
            ListOfCrystalisDust.Add(B);
        }
    }
    /// <summary>
    /// Plays the DamageExplosion state and picks a new random sprite through ChangeTextureFunc
    /// before the timed disable.
    /// </summary>
    public GameObject LaunchDamageExplosion(Vector3 CallerPos)
    {
        for(int i = 0;i < ListOfDamageExplosions.Count; i++)
        {
            if(!ListOfDamageExplosions[i].activeInHierarchy)
            {
                ListOfDamageExplosions[i].transform.position = CallerPos;
                // Activation comes before the component calls because a coroutine cannot start on
                // an inactive object.
                ListOfDamageExplosions[i].SetActive(true);
                ListOfDamageExplosions[i].GetComponent<Animator>().Play("DamageExplosion");
                ListOfDamageExplosions[i].GetComponent<ChangeTextureFunc>().ChangeTexture();
                ListOfDamageExplosions[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return(ListOfDamageExplosions[i]);
            }
        }
        return null;
    }
    /// <summary>
    /// Only three copies exist, so a fourth player explosion while three are running returns null.
    /// </summary>
    public GameObject LaunchPlayerExplosion(Vector3 CallerPos)
    {
        for (int i = 0; i < ListOfPlayerExplosion.Count; i++)

        {
            if(!ListOfPlayerExplosion[i].activeInHierarchy)
            {
                ListOfPlayerExplosion[i].transform.position = CallerPos;
                ListOfPlayerExplosion[i].SetActive(true);
                ListOfPlayerExplosion[i].GetComponent<ChangeTextureFunc>().ChangeTexture();
                ListOfPlayerExplosion[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return(ListOfPlayerExplosion[i]);

            }
        }
        return null;
    }
    /// <summary>
    /// Choice is passed unchanged to the child's ChangeCreditsTexture.ChangeTextureCredit.
    /// </summary>
    public GameObject LaunchCredit(Vector3 CallerPos, int Choice)
    {
        for (int i = 0; i < ListOfCreditsVisual.Count; i++)
        {
            if(!ListOfCreditsVisual[i].activeInHierarchy)
            {
                // The copy sits 0.2 units further along negative z than the caller position.
                ListOfCreditsVisual[i].transform.position = CallerPos + new Vector3(0,0,-0.2f);
                ListOfCreditsVisual[i].SetActive(true);
                // The credit's Animator and texture script are found through
                // GetComponentInChildren, while DisableObject is read from the root.
                ListOfCreditsVisual[i].GetComponentInChildren<Animator>().Play("CreditVisual"); 
                ListOfCreditsVisual[i].GetComponentInChildren<ChangeCreditsTexture>().ChangeTextureCredit(Choice);
                ListOfCreditsVisual[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return (ListOfCreditsVisual[i]);
            }
        }
        return null;
    }
    /// <summary>
    /// GearWeaponScript.SetupWeapon is rerun on every reuse, after activation and before the timed
    /// disable starts.
    /// </summary>
    public GameObject LaunchWeaponGear(Vector3 CallerPos)
    {
        for (int i = 0; i < ListOfWeaponGears.Count; i++)
        {
            if (!ListOfWeaponGears[i].activeInHierarchy)
            {
                ListOfWeaponGears[i].transform.position = CallerPos ;
                ListOfWeaponGears[i].SetActive(true);
                ListOfWeaponGears[i].GetComponent<GearWeaponScript>().SetupWeapon();
                // The timer is started last, so TimeUntilDestroy counts from the moment the gear
                // appears.
                ListOfWeaponGears[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return (ListOfWeaponGears[i]);
            }
        }
        return null;
    }
    /// <summary>
    /// Restarts the Explosion animation state on each reuse.
    /// </summary>
    public GameObject LaunchDestroyExplosion(Vector3 CallerPos)
    {
        for (int i = 0; i < ListOfDestroyExplosions.Count; i++)
        {
            if (!ListOfDestroyExplosions[i].activeInHierarchy)
            {
                ListOfDestroyExplosions[i].transform.position = CallerPos;
                ListOfDestroyExplosions[i].SetActive(true);
                ListOfDestroyExplosions[i].GetComponent<Animator>().Play("Explosion");
                ListOfDestroyExplosions[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return (ListOfDestroyExplosions[i]);
            }
        }
        return null;
    }
    /// <summary>
    /// Rocket explosions get a random sprite but no explicit animation call.
    /// </summary>
    public GameObject LaunchRocketExplosion(Vector3 CallerPos)
    {
        for (int i = 0; i < ListOfEnemyRocketExplosions.Count; i++)
        {
            if (!ListOfEnemyRocketExplosions[i].activeInHierarchy)
            {
                ListOfEnemyRocketExplosions[i].transform.position = CallerPos;
                ListOfEnemyRocketExplosions[i].SetActive(true);
                ListOfEnemyRocketExplosions[i].GetComponent<ChangeTextureFunc>().ChangeTexture();
                ListOfEnemyRocketExplosions[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return (ListOfEnemyRocketExplosions[i]);
            }
        }
        return null;
    }
    /// <summary>
    /// Crystal dust needs no setup beyond position and the timed disable.
    /// </summary>
    public GameObject LaunchCrystalisDust(Vector3 CallerPos)
    {
        for (int i = 0; i < ListOfCrystalisDust.Count; i++)
        {
            if (!ListOfCrystalisDust[i].activeInHierarchy)
            {
                ListOfCrystalisDust[i].transform.position = CallerPos;
                ListOfCrystalisDust[i].SetActive(true);
                ListOfCrystalisDust[i].GetComponent<DisableObject>().StartCoroutine("AblePause");
                return (ListOfCrystalisDust[i]);
            }
        }
        return null;
    }
    // Update is called once per frame
    void Update () {
		
	}
}
