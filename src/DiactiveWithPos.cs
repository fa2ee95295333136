using UnityEngine;

public class DiactiveWithPos : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The object is disabled once it falls to y = -2.5 or lower.
		if(transform.position.y <= -2.5f)
        {
            gameObject.SetActive(false);
        }
	}
}
