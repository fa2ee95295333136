/*
 * A drone fires a missile through the GameManager's BulletsContainer every `time` seconds. It
 * loses HP to EnemyShot hits and destroys itself at zero or below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dron : MonoBehaviour
{
    public float HP;
    public float time;
    public BulletsContainer Bullets;
    void Start()
    {
        Bullets = GameObject.FindGameObjectWithTag("GameManager").GetComponent<BulletsContainer>();
        StartCoroutine("Attack");
    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.CompareTag("EnemyShot"))
        {
            HP -= otherCollider.GetComponent<WeaponPrefs>().Damage;
            if (HP <= 0)
            {
                Destroy(gameObject);
            }

            // The shot is deactivated, not destroyed, even on the hit that kills the drone.
            otherCollider.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Waits, fires from the current position, then starts a new copy of itself, so firing repeats
    /// for the drone's lifetime.
    /// </summary>
    IEnumerator Attack()
    {
        yield return (new WaitForSeconds(time));
        Bullets.LaunchDronMissle(transform.position);
        StartCoroutine("Attack");
    }
    // Update is called once per frame
    void Update()
    {

    }
}
