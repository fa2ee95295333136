using UnityEngine;

public class MeteorMoving : MonoBehaviour
{
    Rigidbody2D thisRegidbody;
    public float speed;

    Vector3 AngleVector;

    // Use this for initialization
    void Start()
    {
        thisRegidbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // The speed is scaled by deltaTime, so the real velocity is speed × 0.02 at the default
        // fixed step, not speed units per second.
        thisRegidbody.velocity = -transform.up * speed * Time.deltaTime;
    }
}
