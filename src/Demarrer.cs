/*
 * Start screen: the start button either asks for a pseudo when none is saved or goes straight to
 * the 1_homepage scene. A pseudo is saved through Global.Pseudo only when it has at least three
 * characters, with an error or confirm sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Demarrer : MonoBehaviour
{
    [Header("Zone Logo")]
    public GameObject zoneLogo;
    public Button btnDemarrer;

    [Header("Zone pseudo")]
    public GameObject zonePseudo;
    public Button btnOkPseu;
    public InputField ifPseudo;

    public Text txt_retour;

    // Indispensable pour que la zone se remette en vertical, après un affichage en horizontal par exemple.
    private void Awake()
    {
        Zapan.Vertical();
    }

    private void Start()
    {
        zoneLogo.gameObject.SetActive(true);
        zonePseudo.gameObject.SetActive(false);

        btnDemarrer.onClick.AddListener(Debuter);
    }

    public void Debuter()
    {
        // Global.Pseudo reads PlayerPrefs, so a name saved in an earlier run skips the pseudo
        // zone.
        if (Global.Pseudo == string.Empty)
        {
            // Afficher la zone pseudo
            zoneLogo.gameObject.SetActive(false);
            zonePseudo.gameObject.SetActive(true);

            btnOkPseu.onClick.AddListener(OnBtnOkPseudo);
        }
        else
        {
            EtapeSuivante();
        }
    }

    public void OnBtnOkPseudo()
    {
        // Two characters or fewer are refused: the typed text stays in the field and the message
        // explains why.
        if (ifPseudo.text.Length < 3)
        {
            Audio.son.Lire(Audio.MODE.erreur);
            txt_retour.text = "Votre pseudo est trop court ou incorrect";
            return;
        }

        Audio.son.Lire(Audio.MODE.confirmer);

        Global.Pseudo = ifPseudo.text;

        EtapeSuivante();
    }

    private void EtapeSuivante()
    {
        Zapan.Scene("1_homepage");
    }
}
