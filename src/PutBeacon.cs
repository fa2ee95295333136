using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Counts down from time in 0.1 second steps, then stores the current wave as the checkpoint and
/// spawns a beacon.
/// </summary>
public class PutBeacon : MonoBehaviour {
    Text ChildTextTimer;
    public GameObject Beacon;
    public float time = 100;

    // Use this for initialization
    void Start () {
        // Takes the first Text found in this object or its children; throws if there is none.
        ChildTextTimer = GetComponentsInChildren<Text>()[0];
        ChildTextTimer.gameObject.SetActive(false);
    }
    
    public void PutBeaconNow()
    {
        // Does nothing when no beacons are left, so the count never goes below zero, or while a
        // countdown runs, so a second press starts no second chain.
        if (MainGameManager.BeaconAmount > 0 && !ChildTextTimer.gameObject.activeSelf)
        {
            MainGameManager.BeaconAmount--;
            ChildTextTimer.gameObject.SetActive(true);
            time = 100;
           
            StartCoroutine("TimerToBeacon");
        }
    }

    /// <summary>
    /// Each step waits 0.1 s and starts the next one, so the default 100 lasts about 10 seconds.
    /// </summary>
    IEnumerator TimerToBeacon()
    {
        ChildTextTimer.text = time.ToString();
        yield return new WaitForSeconds(0.1f);
        time--;
        if (time <= 0)
        {
            PlayerPrefs.SetInt("Checkpoint",RowCreator.WaveCounter);
            Instantiate(Beacon,new Vector3(0,0,-3), Quaternion.identity);
            ChildTextTimer.gameObject.SetActive(false);
            
        }
        else
        {
            StartCoroutine("TimerToBeacon");
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
