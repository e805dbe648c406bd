using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Raccourcis communs aux écrans : orientation, changement de scène et bascule entre deux zones.
/// </summary>
public static class Zapan
{
    public static void Vertical()
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }

    public static void Scene(string nomScene)
    {
        SceneManager.LoadScene(nomScene);
    }

    /// <summary>
    /// Affiche la première zone et masque la seconde.
    /// </summary>
    public static void SetSwitchActive(GameObject affichee, GameObject masquee)
    {
        affichee.SetActive(true);
        masquee.SetActive(false);
    }
}
