using UnityEngine;

/// <summary>
/// Turns the object so its local X axis points away from the world origin.
/// </summary>
public class PatternMoving : MonoBehaviour
{
    
        // Use this for initialization
        void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 direction = gameObject.transform.position;
        // At the origin the angle is undefined, so the last rotation is kept.
        if (direction != Vector3.zero)
        {
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
}
