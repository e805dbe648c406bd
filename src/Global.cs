/*
 * Static store for the player's pseudo, event completion flags and training best scores. All are
 * kept in PlayerPrefs under keys built from a name plus a suffix, and date helpers sit alongside
 * them.
 */
using UnityEngine;
using System;

public static class Global
{
    private static string pseudo;
    public static string Pseudo
    {
        get
        {
            // The cached field is only the fallback: a stored pseudoPlayer key always wins.
            pseudo = PlayerPrefs.GetString("pseudoPlayer", pseudo);
            return pseudo;
        }
        set
        {
            PlayerPrefs.SetString("pseudoPlayer",value);
            pseudo = value;
        }
    }

    private static DateTime aujourdhui;

    public static DateTime GetDate{get=>DateTime.Today;}
    public static DateTime ToDate(int j, int M, int a, int h, int m)
    {
        // Arguments arrive as day, month, year, hour, minute, but DateTime takes the year first,
        // so they are reordered, and seconds are zero. An impossible date such as day 31 in month
        // 4 throws.
        return new DateTime(a, M, j, h, m, 0);
    }

    //----------------------------

    /// <summary>
    /// Confirmer la fin de l'événement.
    /// Stock la valeur grâce à PlayerPrefs.
    /// </summary>
    public static void ConfirmerEventTermine(string nomEvent)
    {
        PlayerPrefs.SetInt(nomEvent + "_end", 1);
    }

    /// <summary>
    /// Demander si l'événement est terminé.
    /// Récupère la vaeur grâce à PlayerPrefs.
    /// </summary>
    public static bool estEventTermine(string nomEvent)
    {
        if (!PlayerPrefs.HasKey(nomEvent + "_end"))
            return false;

        return PlayerPrefs.GetInt(nomEvent + "_end") == 1;
    }

    public static int RecupererMeilleurScore(string nomEvent)
    {
        if (!PlayerPrefs.HasKey(nomEvent + "_entrainement"))
            return 0;

        return PlayerPrefs.GetInt(nomEvent + "_entrainement");
    }

    public static void EnvoyerMeilleurScore(string nomEvent, int newScore)
    {
        // Only a higher score replaces a stored one: with 300 stored, sending 250 keeps 300.
        if (!PlayerPrefs.HasKey(nomEvent + "_entrainement") ||
            newScore > PlayerPrefs.GetInt(nomEvent + "_entrainement"))
        {
            PlayerPrefs.SetInt(nomEvent + "_entrainement", newScore);
        }
    }
}
