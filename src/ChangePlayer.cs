/*
 * Sets the player's sprite from PlayerModels using a tier computed from the static
 * MainGameManager.PlayerHp and PlayerDamage. A tier past the end of the array is clamped to the
 * last model. Start applies it once, and CheckPlayer repeats it when called.
 */
using System;
using UnityEngine;

public class ChangePlayer : MonoBehaviour
{
    public Sprite[] PlayerModels;

    void Start()
    {
        // The tier is (PlayerHp - 10 + PlayerDamage - 1) / 2, and Convert.ToInt32 rounds halves to
        // even: Hp 14 and Damage 2 give 2.5, so the tier is 2.
        if (Convert.ToInt32((MainGameManager.PlayerHp - 10f + (MainGameManager.PlayerDamage - 1f)) / 2f) > PlayerModels.Length - 1)
        {
            GetComponent<SpriteRenderer>().sprite = PlayerModels[PlayerModels.Length - 1];
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = PlayerModels[Convert.ToInt32((MainGameManager.PlayerHp - 10f + (MainGameManager.PlayerDamage - 1f)) / 2f)];
        }
    }

    public void CheckPlayer()
    {
        if (Convert.ToInt32((MainGameManager.PlayerHp - 10f + (MainGameManager.PlayerDamage - 1f)) / 2f) >
            PlayerModels.Length - 1)
        {
            GetComponent<SpriteRenderer>().sprite = PlayerModels[PlayerModels.Length - 1];
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = PlayerModels[Convert.ToInt32((MainGameManager.PlayerHp - 10f + (MainGameManager.PlayerDamage - 1f)) / 2f)];
        }
    }
}
