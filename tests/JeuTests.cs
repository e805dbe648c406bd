using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Le moteur de remplacement est un seul monde statique : un test à la fois.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Un test par tâche du jeu, mené par les scènes et les commandes du départ (example/).
/// </summary>
public class JeuTests
{
    readonly StringWriter sortie = new StringWriter();

    public JeuTests()
    {
        Console.SetOut(sortie);
        PlayerPrefs.DeleteAll();
        Partie.Lancer();
    }

    // Joue les commandes et rend ce qu'elles ont affiché.
    string Jouer(params string[] commandes)
    {
        sortie.GetStringBuilder().Clear();
        foreach (var c in commandes)
            Partie.Executer(c);
        return sortie.ToString();
    }

    void JusquA(Func<bool> condition)
    {
        for (int i = 0; i < 2000 && !condition(); i++)
            Jouer("wait 0.1");
        Assert.True(condition());
    }

    // Sans demarrer, la scène est construite mais pas démarrée : la commande suivante la démarre.
    void Charger(string scene, bool demarrer = true)
    {
        SceneManager.LoadScene(scene);
        if (demarrer)
            Jouer("wait 0.03");
        else
            Engine.Step(1 / 30f);
    }

    static T Objet<T>(string nom) => Partie.Trouver(nom).GetComponent<T>();
    static string Texte(string nom) => Objet<TextMeshProUGUI>(nom).text;
    static string Scene => SceneManager.GetActiveScene().name;
    static string Vie => Objet<Image>("imgVie").sprite.name;
    static LevelCreator.Patern Dernier => UnityEngine.Object.FindObjectOfType<LevelCreator>().CurrentLevel.Last();
    static float Joueur => Partie.Trouver("Player").transform.position.x;

    [Fact]
    public void PseudoDemandeUneSeuleFois()
    {
        Global.Pseudo = string.Empty;
        Assert.Contains("[son] erreur", Jouer("click btnDemarrer", "type ifPseudo ab", "click btnOkPseu"));
        Assert.Equal("Votre pseudo est trop court ou incorrect", Objet<Text>("txt_retour").text);
        Assert.Equal("0_demarrer", Scene);
        Assert.Contains("[son] confirmer", Jouer("type ifPseudo Zoé", "click btnOkPseu"));
        Assert.Equal("1_homepage", Scene);
        Assert.Equal("Zoé", PlayerPrefs.GetString("pseudoPlayer"));

        Partie.Lancer();
        Jouer("click btnDemarrer");
        Assert.Equal("1_homepage", Scene);
    }

    [Fact]
    public void AccueilSalueEtOuvreLesMentions()
    {
        Global.Pseudo = "Zoé";
        Jouer("click btnDemarrer");
        Assert.Equal("Bonjour<br>Zoé !", Texte("tmp_bonjour"));
        Assert.Null(Partie.Trouver("zMention"));
        Jouer("click btnMention");
        Assert.Null(Partie.Trouver("zHome"));
        Jouer("click btnRetour");
        Assert.Null(Partie.Trouver("zMention"));
        Assert.NotNull(Partie.Trouver("zHome"));
    }

    [Fact]
    public void ModesOuvertsSelonLesDates()
    {
        Charger("1_homepage");
        Jouer("look");
        var home = Objet<Home>("Home");
        Assert.Equal(home.btnCol_ap[0], Objet<Image>("btnEvenement").color);
        Assert.Contains("[scène] 3_cube", Jouer("click btnEvenement"));
        Charger("1_homepage");
        Assert.Contains("[scène] 2_entrainement", Jouer("click btnEntrainement"));

        foreach (var (debut, fin, termine) in new[] { (2018, 2020, false), (2050, 2050, false), (2018, 2050, true) })
        {
            if (termine)
                Global.ConfirmerEventTermine("evenement_cube");
            Charger("1_homepage", false);
            var mode = Objet<ModeDeJeu>("btnEvenement");
            mode.d_annee = debut;
            mode.f_annee = fin;
            var sons = Jouer("look", "click btnEvenement");
            Assert.Equal(Objet<Home>("Home").btnCol_ap[1], Objet<Image>("btnEvenement").color);
            Assert.Equal(Objet<Home>("Home").btnCol_txt[1], Partie.Trouver("btnEvenement").GetComponentInChildren<Text>().color);
            Assert.Contains("[son] erreur", sons);
            Assert.Equal("1_homepage", Scene);
        }
    }

    [Fact]
    public void MenuEntrainement()
    {
        PlayerPrefs.SetInt("3_cube_entrainement", 420);
        foreach (var reste in new GameObject[] { new GameObject("dojo"), new GameObject("fondu") })
            UnityEngine.Object.DontDestroyOnLoad(reste);
        Partie.Trouver("dojo").AddComponent<UIDojoSelector>();
        Partie.Trouver("fondu").AddComponent<ScreenFaderSingleton>();
        Charger("2_entrainement");
        Jouer("look");
        Assert.Equal("Meilleur score : 420 points", Texte("tmp_scoreCube"));
        Assert.Null(UnityEngine.Object.FindObjectOfType<UIDojoSelector>());
        Assert.Null(UnityEngine.Object.FindObjectOfType<ScreenFaderSingleton>());
        Assert.Contains("[scène] 3_cube", Jouer("click btnCube"));
        Charger("2_entrainement");
        Assert.Contains("[scène] 1_homepage", Jouer("click btnRetour"));
    }

    [Fact]
    public void PartieJusquAuxScores()
    {
        PlayerPrefs.SetInt("3_cube_entrainement", 10);
        Charger("3_cube");
        Jouer("click btnTuto", "swipe left", "wait 50");
        Assert.Equal("vies3", Vie);
        Jouer("swipe right");
        JusquA(() => Vie == "vies2");
        Assert.Equal("Aïe ! Une vie de perdue", Texte("message"));
        Assert.Equal("3", Texte("TimerUI"));
        Assert.Equal(0, UnityEngine.Object.FindObjectOfType<LevelCreator>().CurrentLevel[0].instance.transform.position.z);

        JusquA(() => Partie.Trouver("pnlEnd") != null);
        Assert.Equal("vies0", Vie);
        int meilleur = int.Parse(Texte("message").Split(": ")[1]);
        Assert.InRange(meilleur, 700, 1000);
        Jouer("wait 2");
        Assert.True(Partie.Trouver("tmp_end").transform.localScale.x > 1.2f);
        JusquA(() => Scene == "4_scores");
        Assert.All(new[] { "etoile1", "etoile2", "etoile3" }, e => Assert.Equal("etoileJaune", Objet<Image>(e).sprite.name));
        Assert.Equal(meilleur, PlayerPrefs.GetInt("3_cube_entrainement"));

        // Une partie moins bonne ne remplace pas le meilleur score et n'allume aucune étoile.
        Charger("3_cube");
        Jouer("click btnTuto");
        JusquA(() => Scene == "4_scores");
        Assert.Equal("etoileGrise", Objet<Image>("etoile1").sprite.name);
        Assert.Equal(meilleur, PlayerPrefs.GetInt("3_cube_entrainement"));
    }

    [Fact]
    public void PauseFigeLaPartie()
    {
        Charger("3_cube");
        Jouer("click btnTuto", "wait 4", "click btnPause");
        Assert.NotNull(Partie.Trouver("pnlPause"));
        var (score, z) = (Texte("scoreUI"), Dernier.instance.transform.position.z);
        Jouer("swipe left", "wait 1");
        Assert.Equal((score, z, 0f), (Texte("scoreUI"), Dernier.instance.transform.position.z, Joueur));

        Jouer("click btnPause", "swipe left", "wait 1");
        Assert.Null(Partie.Trouver("pnlPause"));
        Assert.NotEqual(score, Texte("scoreUI"));
        Assert.True(Dernier.instance.transform.position.z < z);
        Assert.True(Joueur < -1);
    }

    // Ce que parcourt la piste en une image.
    float Pas()
    {
        var segment = Dernier.instance.transform;
        float z = segment.position.z;
        Jouer("wait 0.03");
        return z - segment.position.z;
    }

    [Fact]
    public void VitesseAccelereEtRepartApresUneMort()
    {
        Charger("3_cube");
        Jouer("click btnTuto", "wait 3.5");
        Assert.Equal(0.25, Pas(), 3);
        Jouer("wait 5");
        Assert.Equal(0.275, Pas(), 3);
        JusquA(() => Vie == "vies2");
        JusquA(() => Texte("TimerUI") == "");
        Assert.Equal(0.25, Pas(), 3);
    }

    [Fact]
    public void PisteRecycleLeSegmentDeTete()
    {
        Charger("3_cube");
        Jouer("click btnTuto", "swipe left");
        var niveau = UnityEngine.Object.FindObjectOfType<LevelCreator>().CurrentLevel;
        var (tete, second) = (niveau[0], niveau[1]);
        JusquA(() => niveau[0] != tete);
        Assert.InRange(tete.instance.transform.position.z, -51, -50);
        Assert.False(tete.instance.activeSelf);
        Assert.Same(second, niveau[0]);
        Assert.Equal(4, niveau.Count);
        Assert.Equal(niveau[2].instance.transform.position.z + 50, niveau[3].instance.transform.position.z, 3);
    }

    [Fact]
    public void EtoilesAuxSeuils()
    {
        foreach (var (score, jaunes, seuils) in new[] { (499, 0, false), (500, 1, false), (600, 2, false), (700, 3, false),
                                                        (9, 0, true), (10, 1, true), (20, 2, true), (30, 3, true) })
        {
            Charger("4_scores");
            var em = UnityEngine.Object.FindObjectOfType<EtoileManager>();
            if (seuils)
                em.AfficherLesEtoiles(10, 20, 30, score);
            else
                em.AfficherLesEtoiles(score);
            Assert.Equal(jaunes, new[] { em.etoile1, em.etoile2, em.etoile3 }.Count(e => e.sprite == em.spr_etoileJaune));
        }
    }

    [Fact]
    public void FlechesDuClavier()
    {
        Charger("3_cube");
        foreach (var (touche, x) in new[] { (KeyCode.LeftArrow, -2), (KeyCode.UpArrow, -2), (KeyCode.DownArrow, -2),
                                            (KeyCode.RightArrow, 0), (KeyCode.RightArrow, 2) })
        {
            Input.keysDown.Add(touche);
            Jouer("wait 1");
            Assert.Equal(x, Joueur, 1);
        }
    }

    [Fact]
    public void ChaqueModeJoueSonSon()
    {
        Jouer();
        foreach (var mode in Enum.GetValues<Audio.MODE>())
            Audio.son.Lire(mode);
        Assert.Equal("[son] ouvrir [son] confirmer [son] retour [son] erreur", sortie.ToString().Trim().ReplaceLineEndings(" "));
    }

    [Fact]
    public void AccueilRetireLaProgression()
    {
        Charger("3_cube");
        Jouer("look");
        Assert.True(Progression.pro);
        Charger("1_homepage");
        Jouer("look");
        Assert.False(Progression.pro);
    }
}
