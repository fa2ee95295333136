/*
 * Moves a shot along its own up axis each frame, forward for player shots and backward for others.
 * It hides itself when it enters a trigger tagged FireDistance, and ChangeAngle turns it to a
 * random z angle.
 */
using UnityEngine;

public class ShotMove1 : MonoBehaviour
{
    public float speed;
    public Vector3 direction;
    public bool PlayerShot;

    Vector3 AngleVector;

    GameObject Player;
    Vector3 PlayerTrans;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerShot)
        {
            transform.position += transform.up * Time.deltaTime * speed;
        }
        else
        {
            transform.position += -transform.up * Time.deltaTime * speed;
        }
    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.tag == "FireDistance")
        {
            // The shot is deactivated, not destroyed, so it stops moving but stays in the scene.
            gameObject.SetActive(false);
        }
    }

    public void ChangeAngle()
    {
        if (PlayerShot)
        {
            // The integer overload excludes its upper bound, so player shots get from -130 to 129
            // degrees.
            AngleVector = new Vector3(0, 0, Random.Range(-130, 130));
            transform.eulerAngles = AngleVector;
        }
        else
        {
            AngleVector = new Vector3(0, 0, Random.Range(125, -126));
            transform.eulerAngles = AngleVector;
        }
        
    }
}
