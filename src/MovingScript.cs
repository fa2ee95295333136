/*
 * Moves an object every frame. It can first add a steady spin, then takes the first movement that
 * applies: a sweep around its start x when TypicalShip is set, a sweep between fixed world x
 * limits when left_right_moving is set, or else travel along world y.
 */
using UnityEngine;

public class MovingScript : MonoBehaviour 
{
	public float speed;
	public float rotationspeed = 1;
	public bool needRotate;
	public bool left_right_moving;
	bool moveright = true;
	bool moveleft;

	public bool TypicalShip;
	Vector3 thisShipPos;

	public float LeftBorder = 7.2f;
	public float RightBorder = 7.0f;
	int ChooseForDirection;

	void Start () 
	{
		// thisShipPos is recorded only in this case because only the TypicalShip sweep measures
		// its limits from it.
		if(TypicalShip)
			thisShipPos = transform.position;

		// The value is 0 or 1, and 1 starts the sweep to the left.
		ChooseForDirection = Random.Range(0,2);


		if(ChooseForDirection == 1)
		{
			moveright = false;
			moveleft = true;
		}
		else
		{
			moveright = true;
			moveleft = false;
		}
	}

	void Update () 
	{

		if(needRotate)
		{
			// The negative sign turns the object clockwise by rotationspeed degrees per second.
			transform.eulerAngles += new Vector3(0,0,-1 * Time.deltaTime * rotationspeed);
		}

		if(TypicalShip)
		{
				if(moveright)
				{
				transform.position += new Vector3 (speed * Time.deltaTime,0,0);
							// With the defaults 7.2 and 7.0 and a start at x 0, this sweep runs
							// between about 7.2 and -7.0.
							if(transform.position.x >= (thisShipPos.x + LeftBorder))
							{
								moveright = false;
								moveleft = true;
							}
				}
				
				if(moveleft)
				{	
				transform.position += new Vector3 (-speed * Time.deltaTime,0,0);
							if(transform.position.x <= (thisShipPos.x - RightBorder))
							{
								moveright = true;
								moveleft = false;
							}
				}
		}
		else if(left_right_moving)
		{
			if(moveright)
			{
			transform.position += new Vector3 (speed * Time.deltaTime,0,0);
						// These limits are world coordinates, so the sweep covers 6.5 to -7.2
						// wherever the object spawned.
						if(transform.position.x >= 6.5)
						{
							moveright = false;
							moveleft = true;
						}
			}
			
			if(moveleft)
			{	
			transform.position += new Vector3 (-speed * Time.deltaTime,0,0);
						if(transform.position.x <= -7.2)
						{
							moveright = true;
							moveleft = false;
						}
			}
		}
		else
		{
			// A positive speed moves the object up and a negative one moves it down.
			transform.position += new Vector3(0,speed * Time.deltaTime,0);
		}

	}
}
