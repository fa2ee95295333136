using UnityEngine;

/// <summary>
/// Moves forward along local up while turning, which traces an arc; mode 1 turns twice as fast the
/// other way.
/// </summary>
public class CircularMoving : MonoBehaviour
{
    public float AngleSpeed;
    public float forwardSpeed;
    
    float BasisAngle;
    public bool RightSide;
    public int TypeOfMoving;

    // Use this for initialization
    void Start()
    {
        if(TypeOfMoving == 0)
        {
            if (RightSide)
            {
                // The 180 degree Y turn mirrors the object so the right side arcs toward the
                // centre; both modes start tilted 42 degrees.
                transform.eulerAngles = new Vector3(0, 180, 42);
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 0, 42);
            }
        }
        else if(TypeOfMoving == 1)
        {
            if (RightSide)
            {
                transform.eulerAngles = new Vector3(0, 180, 42);
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 0, 42);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (TypeOfMoving == 0)
        {
            transform.Translate(0f, Time.deltaTime * forwardSpeed, 0f);//Двигаем на зад и измеряем отступ от центра зависидящий от времени
            transform.Rotate(0f, 0f, Time.deltaTime * AngleSpeed);//Двигаем боком, тоже зависит от времени, по типу полувалока 
        }
        else if(TypeOfMoving == 1)
        {
            transform.Translate(0f, Time.deltaTime * forwardSpeed, 0f);//Двигаем на зад и измеряем отступ от центра зависидящий от времени
            // Curves the other way at double the rate, so with AngleSpeed 30 the object turns −60
            // degrees each second.
            transform.Rotate(0f, 0f, Time.deltaTime * -AngleSpeed * 2);//Двигаем боком, тоже зависит от времени, по типу полувалока 
        }
    }
}
