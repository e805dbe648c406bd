using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Singleton kept across scene loads, like Audio: carries the best life's score from the game
/// scene to the score screen.
/// </summary>
public class Progression : MonoBehaviour
{
    public static Progression pro;

    private int score;

    void Awake()
    {
        // Active le singleton
        if (!pro)
        {
            pro = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void AllerAuxScores(int score)
    {
        // Stored under the game scene's name, which the training screen reads best scores by.
        Global.EnvoyerMeilleurScore(SceneManager.GetActiveScene().name, score);
        this.score = score;

        SceneManager.sceneLoaded += AfficherScores;
        Zapan.Scene("4_scores");
    }

    private void AfficherScores(Scene scene, LoadSceneMode mode)
    {
        SceneManager.sceneLoaded -= AfficherScores;
        FindObjectOfType<EtoileManager>().AfficherLesEtoiles(score);
    }
}
