using UnityEngine;
using UnityEngine.UI;

using System;

/// <summary>
/// Button for one game mode; it opens its scene only when training mode is set, or when inside the
/// event dates and not yet finished.
/// </summary>
[RequireComponent(typeof(Button))]
public class ModeDeJeu : MonoBehaviour
{
    private Button ceBtn;
    private Image cetteIma;
    private Text ceText;

    public Home home;

    private bool estActive;

    public string nomScene ,nomEvenement;

    [Header("Si entrainement")]
    public bool estModeEntrainement;

    #region Date & heure

    /// <summary>
    /// Définition des dates sous forme français.
    /// "jj/mm/aaaa"
    /// </summary>
    [Header("DEBUT")]
    [Range(1, 31)]
    public int d_jour;
    [Range(1, 12)]
    public int d_mois;
    [Range(2018, 2050)]
    public int d_annee;

    /// <summary>
    /// Définition des dates sous forme française.
    /// "hh:mm"
    /// </summary>
    [Range(0, 23)]
    public int d_heure;
    [Range(0, 59)]
    public int d_minute;
    /// <summary>
    /// Réunion des variables (au-dessus) en une seule variable de type DateTime dans le but de les comparer.
    /// </summary>
    private DateTime dateDebut;


    [Header("FIN")]
    /// <summary>
    /// Définition des dates sous forme français.
    /// "jj/mm/aaaa"
    /// </summary>
    [Range(1, 31)]
    public int f_jour;
    [Range(1, 12)]
    public int f_mois;
    [Range(2018, 2050)]
    public int f_annee;

    /// <summary>
    /// Définition des dates sous forme française.
    /// "hh:mm"
    /// </summary>
    [Range(1, 23)]
    public int f_heure;
    [Range(0, 59)]
    public int f_minute;
    /// <summary>
    /// Réunion des variables (au-dessus) en une seule variable de type DateTime dans le but de les comparer.
    /// </summary>
    private DateTime dateFin;

    #endregion

    // Start is called before the first frame update
    void Start()
    {
        ceBtn = this.GetComponent<Button>();
        cetteIma = this.GetComponent<Image>();
        ceText = GetComponentInChildren<Text>();

        ceBtn.onClick.AddListener(OnBtnMode);

        VerifierDisponibilite();
    }

    public void OnBtnMode()
    {
        // A locked mode still takes clicks but only plays the error sound.
        if (!estActive)
        {
            Audio.son.Lire(Audio.MODE.erreur);
            return;
        }

        Audio.son.Lire(Audio.MODE.ouvrir);

        Zapan.Scene(nomScene);
    }

    /// <summary>
    /// Définit la disponibilité du mode de jeu.
    /// Vérifié l'état de chaque mode (compétition).
    /// L'état dépend de la date de fin de l'événement
    /// OU d'une valeur à "true" (si fini) stocké dans le PlayerPrefs.
    /// </summary>
    private void VerifierDisponibilite()
    {
        // Tout d'abord, on désactive le btn pour être sur que l'état de celui-ci est à false.
        estActive = false;

        // Converti les int en variable DateTime pour le comparer avec DateTime.Today
        dateDebut = Global.ToDate(d_jour, d_mois, d_annee, d_heure, d_minute);
        // Both dates are built even in training mode, so out-of-range values throw here in every
        // case.
        dateFin = Global.ToDate(f_jour, f_mois, f_annee, f_heure, f_minute);

        // Si c'est un entrainement...
        if (estModeEntrainement)
        {
            // On active le btn sans autre condition
            estActive = true;
        }
        else
        {
            // Si on est ENTRE la date de début(00:00) et la date de fin de l'événement
            bool valDate = Global.GetDate >= dateDebut && Global.GetDate <= dateFin;
            // et Faux si l'événement a été terminé
            estActive = valDate && !Global.estEventTermine(nomEvenement);
        }

        // On change l'apparence du button selon la valeur de active-btn
        home.ActiverButton(estActive, cetteIma, ceText);
    }
}
