/*
 * Turns up to three star images yellow according to a score, using either fixed thresholds or
 * three given ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class EtoileManager : MonoBehaviour
{
    public Image etoile1;
    public Image etoile2;
    public Image etoile3;

    public Sprite spr_etoileJaune;

    /// <summary>
    /// Thresholds 500, 600 and 700 give one, two or three stars, so 650 colors etoile1 and etoile2.
    /// Below 500, and for stars not reached, sprites are left unchanged.
    /// </summary>
    public void AfficherLesEtoiles(int scoreRef)
    {
        // Etoile Finale
        if (scoreRef >= 700)
        {
            etoile1.sprite = spr_etoileJaune;
            etoile2.sprite = spr_etoileJaune;
            etoile3.sprite = spr_etoileJaune;
        }
        // Etoile Argent
        else if (scoreRef >= 600)
        {
            etoile1.sprite = spr_etoileJaune;
            etoile2.sprite = spr_etoileJaune;
        }
        // Etoile Bronze
        else if (scoreRef >= 500)
        {
            etoile1.sprite = spr_etoileJaune;
        }
    }

    /// <summary>
    /// Same rule, with val1, val2 and val3 as the bronze, silver and final thresholds, checked from
    /// val3 down.
    /// </summary>
    public void AfficherLesEtoiles(int val1, int val2, int val3, int scoreRef)
    {
        // Etoile Finale
        if (scoreRef >= val3)
        {
            etoile1.sprite = spr_etoileJaune;
            etoile2.sprite = spr_etoileJaune;
            etoile3.sprite = spr_etoileJaune;
        }
        // Etoile Argent
        else if (scoreRef >= val2)
        {
            etoile1.sprite = spr_etoileJaune;
            etoile2.sprite = spr_etoileJaune;
        }
        // Etoile Bronze
        else if (scoreRef >= val1)
        {
            etoile1.sprite = spr_etoileJaune;
        }
    }
}
