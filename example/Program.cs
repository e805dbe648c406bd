using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Le départ : fait la part du moteur. Construit les scènes, lit une commande par ligne, joue les
/// images (1/30 s) et affiche ce qui est montré.
/// </summary>
public static class Partie
{
    const float image = 1 / 30f;

    public static void Main(string[] args)
    {
        PlayerPrefs.Charger(args.Length > 0 ? args[0] : "playerprefs.txt");
        Lancer();
        string ligne;
        while ((ligne = Console.ReadLine()) != null)
            Executer(ligne);
    }

    /// <summary>
    /// Part de zéro sur la première scène, 0_demarrer.
    /// </summary>
    public static void Lancer()
    {
        Engine.Clear();
        Scenes.Enregistrer();
        SceneManager.LoadScene("0_demarrer");
        Jouer(1);
    }

    /// <summary>
    /// L'objet actif de ce nom, ou null.
    /// </summary>
    public static GameObject Trouver(string nom) => Engine.Objets.FirstOrDefault(g => g.activeInHierarchy && g.name == nom);

    /// <summary>
    /// click NOM · type NOM TEXTE · swipe left|right · wait SECONDES · look
    /// </summary>
    public static void Executer(string ligne)
    {
        Console.WriteLine("> " + ligne);
        var mots = ligne.Trim().Split(' ', 3);
        switch (mots[0])
        {
            case "click" when Trouver(mots[1])?.GetComponent<Button>() is Button b:
                b.onClick.Invoke();
                break;
            case "type" when Trouver(mots[1])?.GetComponent<InputField>() is InputField champ:
                champ.text = mots.Length > 2 ? mots[2] : "";
                break;
            case "swipe":
                Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(mots[1] == "left" ? -50 : 50, 0) });
                Jouer(1);
                Input.touches.Add(new Touch { phase = TouchPhase.Ended });
                break;
            case "wait":
                Jouer((int)Math.Round(float.Parse(mots[1], CultureInfo.InvariantCulture) / image) - 1);
                break;
            case "look":
                Regarder();
                break;
            default:
                Console.WriteLine("? commande inconnue ou objet absent : " + ligne);
                break;
        }
        Jouer(1);
    }

    // Joue n images ; une image qui charge une scène est suivie d'une autre, où elle démarre.
    static void Jouer(int n)
    {
        for (int i = 0; i < n; i++)
            while (Engine.Step(image)) { }
    }

    static void Regarder()
    {
        Console.WriteLine("scène " + SceneManager.GetActiveScene().name);
        foreach (var g in Engine.Objets.Where(g => g.activeInHierarchy))
        {
            var montre = g.GetComponent<TextMeshProUGUI>()?.text ?? g.GetComponent<InputField>()?.text
                ?? (g.GetComponent<Text>() is Text t ? $"{t.text} {t.color}" : null)
                ?? (g.GetComponent<Image>() is Image i ? (i.sprite ? i.sprite.name : i.color.ToString()) : null)
                ?? (g.GetComponent<Button>() != null ? "bouton" : null);
            if (montre != null)
                Console.WriteLine($"  {g.name} : {montre}");
        }
    }
}
