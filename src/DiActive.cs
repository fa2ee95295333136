/*
 * Deactivates its object either after a fixed time when explosion is set, or once it passes
 * y_diactive_border above or below zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiActive : MonoBehaviour {
    public float time;
    public float y_diactive_border;
    public bool explosion;
	void Start () {
		if (explosion) {
			// Start runs once per object, so re-enabling a pooled explosion does not restart this
			// timer.
			StartCoroutine("Disable");
		}
	}
	public IEnumerator Disable()
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
        if (!explosion)
        {
            if (transform.position.y > y_diactive_border || transform.position.y < -y_diactive_border)
            {
                gameObject.SetActive(false);
            }
        }
	}
}
