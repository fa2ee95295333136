/*
 * A laser beam destroys itself after `time` seconds. While it lives, it either sits on the player
 * at z -2 or follows an enemy at an offset. EnemyLasser picks how it moves, while the object's tag
 * picks what it damages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LasserScript : MonoBehaviour
{
    public GameObject Player;
    public bool EnemyLasser;
    private Transform enemyCaller;
    private Vector3 Shift;
    public float lasserDamage;
    public float time;
    public bool Boss;

    // Use this for initialization
    void Start()
    {
        if (EnemyLasser == false)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }
	    StartCoroutine("timeOfLive");
	}

    IEnumerator timeOfLive()
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

    /// <summary>
    /// When EnemyLasser is true, this must run before the first Update, since Update reads
    /// enemyCaller without a null check.
    /// </summary>
    public void EnemyCall(Transform Enemy, Vector3 Shiting)
    {
        Shift = Shiting;
        enemyCaller = Enemy;
    }



    /// <summary>
    /// Damage is applied on every stay callback, so the total grows with how long the colliders
    /// overlap.
    /// </summary>
    IEnumerator OnTriggerStay2D(Collider2D otherCollider)
    {
        if (gameObject.tag != "Lasser")
        {
            if (otherCollider.tag == "EnemyShip")
            {
                if (otherCollider.GetComponent<EnemyPrefers>() != null)
                {
                    otherCollider.GetComponent<EnemyPrefers>().HP -= lasserDamage;
                }
                yield return new WaitForSeconds(0.1f);
            }
        }
        else
        {
            if (otherCollider.tag == "Player")
            {
                // Resistance divides the damage: lasserDamage 10 with Resistance 2 takes 5 HP per
                // call.
                float Resistanse = otherCollider.GetComponent<PlayerPrefers>().Resistance;
                // HP is only reduced when the collider also carries PlayerMovingScript.
                if (otherCollider.GetComponent<PlayerMovingScript>() != null)
                {
                    otherCollider.GetComponent<PlayerPrefers>().HP -= lasserDamage / Resistanse;
                }
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (EnemyLasser)
        {
            // Once the caller is inactive, the beam is removed instead of hanging where it was.
            if (enemyCaller.gameObject.activeInHierarchy)
            {
                transform.position = new Vector3(enemyCaller.position.x, enemyCaller.position.y, enemyCaller.position.z) + Shift;
            }
                else
                {
                Destroy(gameObject);
            }

        }
        else
        {
            transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y, -2f);
        }
    }
}
