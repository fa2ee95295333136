using UnityEngine;

public class Rotator : MonoBehaviour
{
    public float speed;//скорость вращения тел

    // Use this for initialization
    void Start()
	{
    }
    
    // Update is called once per frame
    void Update()
	{
        // A positive speed turns counterclockwise in degrees per second.
        transform.Rotate(Vector3.forward * speed * Time.deltaTime);//Вращаем объекты
    }
}
