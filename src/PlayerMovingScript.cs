using CnControls;
using UnityEngine;

public class PlayerMovingScript : MonoBehaviour
{
    public float speed;
    private Rigidbody2D thisRigidbody2D;
    public bool Joystick;
    public bool IsBlackHoleNearby;
    public float BlackHolePowerMagnet;
    // Use this for initialization
    void Start()
    {
        thisRigidbody2D = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
            // The pull grows with distance to the first object tagged BlackHole, times 7.
            if (IsBlackHoleNearby)
            {
            Vector3 BlackHolePos = GameObject.FindGameObjectWithTag("BlackHole").transform.position;
            Vector3 direction = BlackHolePos - this.transform.position;
            thisRigidbody2D.AddForce(direction*7);
        }

        if (Joystick)
        {
            // Velocity is overwritten every step; the force added above acts on top of it in the
            // physics step. Scaling by deltaTime makes speed depend on the fixed timestep.
            thisRigidbody2D.velocity =new Vector3(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"), 0 ) * speed*Time.deltaTime;
        }
        else
        {
            thisRigidbody2D.velocity = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0) * speed * Time.deltaTime;
        }
       


    }


}
