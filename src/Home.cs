/*
 * Home screen: greets the player by pseudo and switches between the home zone and the legal notice
 * zone. ActiverButton colors a mode button, using index 0 of each color array when active and
 * index 1 when inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Home : MonoBehaviour
{
    [Header("Home")]
    public Color[] btnCol_txt;
    public Color[] btnCol_ap;
    public TextMeshProUGUI tmp_bonjour;

    public Button btnMention;
    public GameObject zHome;

    [Header("Mentions légales")]
    public Button btnRetour;
    public GameObject zMention;

    private void Start()
    {
        tmp_bonjour.text = $"Bonjour<br>{Global.Pseudo} !";
        Zapan.SetSwitchActive(zHome, zMention);

        btnMention.onClick.AddListener(OnBtnMention);

        btnRetour.onClick.AddListener(OnBtnRetourHome);
    }

    public void ActiverButton(bool estActif, Image ima, Text txt)
    {
        // Both color arrays therefore need at least two entries.
        ima.color = estActif ? btnCol_ap[0] : btnCol_ap[1];
        txt.color = estActif ? btnCol_txt[0] : btnCol_txt[1];
    }

    public void OnBtnMention()
    {
        Zapan.SetSwitchActive(zMention, zHome);
    }

    public void OnBtnRetourHome()
    {
        Zapan.SetSwitchActive(zHome, zMention);
    }
}
