/*
 * Training menu: each Jeu entry's button loads its scene, and its label shows the best score that
 * Global stores under that scene name. On start it also destroys any UIDojoSelector and
 * ScreenFaderSingleton objects it finds, and the back button returns to 1_homepage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Entrainement : MonoBehaviour
{
    [System.Serializable]
    public class Jeu
    {
        public string nomJeu;
        public string nomScene;
        public int scoreMax;

        public Button btn;
        public TextMeshProUGUI tmp_score;
    }

    public Button btnRetour;

    public List<Jeu> lstJeux;

    public UIDojoSelector doj;
    public ScreenFaderSingleton go;

    private void Start()
    {
        Zapan.Vertical();

        btnRetour.onClick.AddListener(OnBtnRetour);

        foreach (var j in lstJeux)
        {
            // Because foreach gives each iteration its own j, each lambda captures its own entry,
            // and every button opens its own game.
            j.btn.onClick.AddListener(() => OnBtnJeu(j));
            int scoreEnr = Global.RecupererMeilleurScore(j.nomScene);
            j.tmp_score.text = $"Meilleur score : {scoreEnr} points";
        }
        var selecteurDojo = FindObjectOfType<UIDojoSelector>();
        var fonduEcran = FindObjectOfType<ScreenFaderSingleton>();
        if (fonduEcran != null){
            Destroy(fonduEcran.gameObject);
        }

        if (selecteurDojo!=null){
            Destroy(selecteurDojo.gameObject);
        }       
    }

    public void OnBtnRetour()
    {
        Audio.son.Lire(Audio.MODE.retour);

        Zapan.Scene("1_homepage");
    }

    public void OnBtnJeu(Jeu leJeu)
    {
        Audio.son.Lire(Audio.MODE.ouvrir);
        Zapan.Scene(leJeu.nomScene);
    }
}
