using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Les cinq scènes du jeu, construites comme l'éditeur les charge : les objets que lisent les
/// scripts, et leurs champs réglés comme dans l'inspecteur. Images et sons sont des emplacements
/// vides qui n'ont qu'un nom.
/// </summary>
public static class Scenes
{
    public static void Enregistrer()
    {
        SceneManager.builders["0_demarrer"] = Depart;
        SceneManager.builders["1_homepage"] = Accueil;
        SceneManager.builders["2_entrainement"] = MenuEntrainement;
        SceneManager.builders["3_cube"] = Jeu;
        SceneManager.builders["4_scores"] = Resultats;
    }

    static GameObject Zone(string nom, GameObject parent = null)
    {
        var go = new GameObject(nom);
        go.transform.parent = parent?.transform;
        return go;
    }

    static T Ajout<T>(string nom, GameObject parent = null) where T : Component => Zone(nom, parent).AddComponent<T>();

    static Sprite Dessin(string nom) => new Sprite { name = nom };

    // Règle un champ comme l'inspecteur, privé [SerializeField] compris.
    static void Regler(object cible, string champ, object valeur) =>
        cible.GetType().GetField(champ, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(cible, valeur);

    static void Son()
    {
        var a = Ajout<Audio>("Audio");
        a.ac_ouvrir = new AudioClip { name = "ouvrir" };
        a.ac_confirmer = new AudioClip { name = "confirmer" };
        a.ac_retour = new AudioClip { name = "retour" };
        a.ac_erreur = new AudioClip { name = "erreur" };
    }

    static void Depart()
    {
        Son();
        var d = Ajout<Demarrer>("Demarrer");
        d.zoneLogo = Zone("zoneLogo");
        d.btnDemarrer = Ajout<Button>("btnDemarrer", d.zoneLogo);
        d.zonePseudo = Zone("zonePseudo");
        d.btnOkPseu = Ajout<Button>("btnOkPseu", d.zonePseudo);
        d.ifPseudo = Ajout<InputField>("ifPseudo", d.zonePseudo);
        d.txt_retour = Ajout<Text>("txt_retour", d.zonePseudo);
    }

    static void Accueil()
    {
        Son();
        Ajout<AntiProgression>("AntiProgression");
        var home = Ajout<Home>("Home");
        home.btnCol_ap = new[] { new Color(0.2f, 0.6f, 1f), new Color(0.5f, 0.5f, 0.5f) };
        home.btnCol_txt = new[] { new Color(1f, 1f, 1f), new Color(0.8f, 0.8f, 0.8f) };
        home.zHome = Zone("zHome");
        home.tmp_bonjour = Ajout<TextMeshProUGUI>("tmp_bonjour", home.zHome);
        home.btnMention = Ajout<Button>("btnMention", home.zHome);
        Mode(home, "btnEntrainement", "Entraînement", "2_entrainement").estModeEntrainement = true;
        Mode(home, "btnEvenement", "Événement", "3_cube").nomEvenement = "evenement_cube";
        home.zMention = Zone("zMention");
        home.btnRetour = Ajout<Button>("btnRetour", home.zMention);
    }

    // Ouvert du 01/01/2026 00:00 au 31/12/2050 23:59.
    static ModeDeJeu Mode(Home home, string nom, string texte, string scene)
    {
        var m = Ajout<ModeDeJeu>(nom, home.zHome);
        m.gameObject.AddComponent<Image>();
        Ajout<Text>("Text", m.gameObject).text = texte;
        m.home = home;
        m.nomScene = scene;
        m.d_jour = 1; m.d_mois = 1; m.d_annee = 2026;
        m.f_jour = 31; m.f_mois = 12; m.f_annee = 2050; m.f_heure = 23; m.f_minute = 59;
        return m;
    }

    static void MenuEntrainement()
    {
        Son();
        Ajout<AntiProgression>("AntiProgression");
        var e = Ajout<Entrainement>("Entrainement");
        e.btnRetour = Ajout<Button>("btnRetour");
        e.lstJeux = new List<Entrainement.Jeu>
        {
            new Entrainement.Jeu { nomJeu = "Cube", nomScene = "3_cube", btn = Ajout<Button>("btnCube"), tmp_score = Ajout<TextMeshProUGUI>("tmp_scoreCube") }
        };
    }

    static void Jeu()
    {
        Son();
        Ajout<Progression>("Progression");
        Ajout<Camera>("Camera").gameObject.AddComponent<cameraDepth>();
        Ajout<AutoRotation>("Decor");

        var joueur = Ajout<Rigidbody>("Player").gameObject;
        joueur.AddComponent<BoxCollider>();
        var cube = joueur.AddComponent<CubeBehaviour>();
        cube.ctrl_tactile = joueur.AddComponent<TactilController>();
        cube.ctrl_clavier = joueur.AddComponent<KeyboardController>();
        Regler(cube, "positions", new[] { new Vector3(-2, 0, 0), new Vector3(2, 0, 0), Vector3.zero });

        // Les prefabs restent sous une racine inactive : seuls leurs clones vivent.
        var prefabs = Zone("Prefabs");
        prefabs.SetActive(false);
        var paterns = new List<LevelCreator.Patern>();
        for (int i = 1; i <= 5; i++)
        {
            var p = Zone("patern" + i, prefabs);
            Ajout<BoxCollider>("obstacle", p).transform.localPosition = new Vector3(0, 0, 25);
            if (i % 2 == 0)
                Ajout<BoxCollider>("obstacle", p).transform.localPosition = new Vector3(2, 0, 25);
            paterns.Add(new LevelCreator.Patern { prefab = p });
        }
        var lc = Ajout<LevelCreator>("LevelCreator");
        Regler(lc, "emptyPatern", new LevelCreator.Patern { prefab = Zone("paternVide", prefabs) });
        Regler(lc, "paterns", paterns);
        Regler(lc, "initNumber", 3);
        Regler(lc, "paternSize", 50);

        var lm = Ajout<LevelManager>("LevelManager");
        lm.levelC = lc;
        lm.PlayerLife = 3;
        lm.sprVies = new[] { Dessin("vies0"), Dessin("vies1"), Dessin("vies2"), Dessin("vies3") };
        Regler(lm, "SpeedDelay", 5f);
        Regler(lm, "messageTuto", "Glissez à gauche ou à droite pour éviter les obstacles");
        Regler(lm, "messageMort", "Aïe ! Une vie de perdue");
        Regler(lm, "messageGameOver", "Partie terminée ! Meilleur score : ");
        Regler(lm, "message", Ajout<TextMeshProUGUI>("message"));
        Regler(lm, "scoreUI", Ajout<TextMeshProUGUI>("scoreUI"));
        Regler(lm, "TimerUI", Ajout<TextMeshProUGUI>("TimerUI"));
        lm.imgVie = Ajout<Image>("imgVie");
        lm.pnlTuto = Ajout<Image>("pnlTuto");
        lm.btnTuto = Ajout<Button>("btnTuto", lm.pnlTuto.gameObject);
        lm.btnPause = Ajout<Button>("btnPause");
        lm.btnPause.onClick.AddListener(cube.isPaused);
        lm.pnlPause = Ajout<Image>("pnlPause");
        lm.pnlPause.gameObject.SetActive(false);
        lm.pnlEnd = Ajout<Image>("pnlEnd");
        lm.tmp_end = Ajout<TextMeshProUGUI>("tmp_end", lm.pnlEnd.gameObject);
        lm.tmp_end.text = "Fin de partie";
        lm.pnlEnd.gameObject.SetActive(false);
    }

    static void Resultats()
    {
        Son();
        var em = Ajout<EtoileManager>("EtoileManager");
        em.etoile1 = Ajout<Image>("etoile1");
        em.etoile2 = Ajout<Image>("etoile2");
        em.etoile3 = Ajout<Image>("etoile3");
        em.etoile1.sprite = em.etoile2.sprite = em.etoile3.sprite = Dessin("etoileGrise");
        em.spr_etoileJaune = Dessin("etoileJaune");
        // Le bouton de la scène ramène à l'accueil.
        Ajout<Button>("btnAccueil").onClick.AddListener(() => Zapan.Scene("1_homepage"));
    }
}
