/*
 * Slides the object back and forth along world x around the spot where it started, but only while
 * ActivateSideMoving is set. Start records that spot and picks the first direction at random, and
 * Update then flips the two direction flags whenever a limit is reached.
 */
using UnityEngine;

public class LeftRightMovement : MonoBehaviour
{
    bool moveright;
    bool moveleft;
    public float speed;
    public float LeftBorder;
    public float RightBorder;
    public bool ActivateSideMoving;

    Vector3 startPos;
    // Use this for initialization
    void Start()
    {
        startPos = transform.position;
        // The integer overload of Random.Range excludes its upper bound, so var is 0 or 1 and
        // exactly one flag starts true.
        int var = Random.Range(0, 2);//случайный выбор движения блоков, то впрвао то влево
        switch (var)
        {
            case 0:
                moveright = true;
                break;
            case 1:
                moveleft = true;
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (ActivateSideMoving)
        {
            if (moveright)
            {
                transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
                // The turn points are startPos.x + LeftBorder on the right and startPos.x -
                // RightBorder on the left; from x 0 with LeftBorder 2 and RightBorder 3, it sweeps
                // between about 2 and -3.
                if (transform.position.x >= (startPos.x + LeftBorder))
                {
                    moveright = false;
                    moveleft = true;
                }
            }

            if (moveleft)
            {
                transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
                if (transform.position.x <= (startPos.x - RightBorder))
                {
                    moveright = true;
                    moveleft = false;
                }
            }
        }
    }
}
