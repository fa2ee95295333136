/*
 * Moves the object by speed units per second. Unless NoRotation is set, it also turns to face that
 * velocity. For a Beacon, speed becomes 0.2 downward after 0.6 seconds.
 */
using UnityEngine;
using System.Collections;

public class SimpleMovingDown : MonoBehaviour 
{
	public Vector3 speed;
	public bool NoRotation;
	public bool Beacon;

	void Start ()
    {
		if(Beacon)
        {
			StartCoroutine("StartMoving");	
		}
	}

	void Update () 
	{
		transform.position += speed * Time.deltaTime;
		
		if(!NoRotation)
		{
			Vector3 direction = speed;
			if (direction != Vector3.zero)
			{
				// For example, a speed of (0,-1,0) gives Atan2(-1,0), which is -90 degrees.
				float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
				transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			}
			
		}

	}

    void FixedUpdate()
    {

    }

	IEnumerator StartMoving()
	{
		
		yield return new WaitForSeconds(0.6f);
        speed = new Vector3 (0,-0.2f,0);
		
	}
}
