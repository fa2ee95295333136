using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisableObject : MonoBehaviour {
    public float TimeUntilDestroy;
    public bool EnemyShot;
	// Use this for initialization
	void Start () {
		
	}
   /// <summary>
   /// This coroutine is private but is started by name from other scripts through
   /// StartCoroutine("AblePause").
   /// </summary>
   private IEnumerator AblePause()
    {
        yield return new WaitForSeconds(TimeUntilDestroy);
        if(EnemyShot)
        {
            // For enemy shots the tag is restored before the object goes back to its pool.
            gameObject.tag = "EnemyShot";
        }
        gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
