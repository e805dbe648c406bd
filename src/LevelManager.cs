/*
 * Runs a play session: after the tutorial panel and a countdown, each frame scrolls every pattern
 * toward negative z, raises the score and speeds up at intervals. A collision reported through
 * playerDied removes a life and records the score. It then either resets the level and player for
 * a new countdown or ends the game, and after an animation hands the best score to
 * Progression.pro.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public static LevelManager levelM;
    [Tooltip("le script de level creator")] public LevelCreator levelC;
    /// <summary>
    /// Shares its list instance with levelC; resetLevel clears and refills that same list, so this
    /// reference stays valid.
    /// </summary>
    private List<LevelCreator.Patern> currentLevel = new List<LevelCreator.Patern>();
    [Header("Player Data")]
    [SerializeField, Tooltip("temps avant le début de la partie")] int timeToStart = 3;
    private bool isRunning;
    private bool isPlayerInput,isPlayerDead,isPaused;
    private float timer;
    [Tooltip("Nombre de vie du joueur")]public int PlayerLife;
    [Tooltip("score actuel du joueur")]public int PlayerScore;
    float TimerScore;
    private List<int> allScores = new List<int>();

    [Header("Speed data")]
    [Tooltip("Vitesse de déplacement initial du joueur (0.25 conseillé)")][SerializeField] private float moveSpeed =0.25f;
    [Tooltip("ratio d'acceleration du joueur(1.1 conseillé) ")][SerializeField] private float acceleration = 1.1f;
    [Tooltip("seconde entre chaque accéleration du joueur (5 conseillé)")][SerializeField] private float SpeedDelay;
    float startSpeed,timerSpeed;

    [Header("UI")]
    [SerializeField, Tooltip("Affichage de la vie du joueur")] private TextMeshProUGUI Life;
    [SerializeField, Tooltip("Affichage du score du joueur")] private TextMeshProUGUI scoreUI;
    [SerializeField, Tooltip("Affichage du message de départ")] private TextMeshProUGUI message;
    [SerializeField, Tooltip("message de départ")] private string messageTuto;
    [SerializeField, Tooltip("message de mort")] private string messageMort;
    [SerializeField, Tooltip("message de gameOver")] private string messageGameOver;
    [SerializeField, Tooltip("affichage du timer avant le départ du joueur")] private TextMeshProUGUI TimerUI;

    private void refreshMessage(string s){
        message.text = s;
    }

    private void refreshLife(){
        // The sprite index is the remaining life count, so sprVies needs PlayerLife + 1 entries,
        // with index 0 shown at game over.
        imgVie.sprite = sprVies[PlayerLife];
    }

    private void refreshScore(){
        scoreUI.text = "Score : " + PlayerScore;
    }
                                                //show: true - compte à rebours, false - masquer
    private void refreshTimer(bool show){
        if (!show){
            TimerUI.text = string.Empty;
            return;
        }

        // Shows whole seconds left: with timeToStart 3 and timer 1.4, (int)timer is 1, so the
        // label reads 2.
        TimerUI.text = (timeToStart - (int)timer).ToString();
    }

        private void refreshTimer(string s){
        TimerUI.text = s;
    }

/// <summary>
/// méthode qui attend un input joueur pour lancer le compte à rebours
/// </summary>
    private void countDown(){
        // Once set, isPlayerInput stays true. playerInput returns false, so only startGame sets
        // it.
        isPlayerInput = isPlayerInput || playerInput();

        if (!isPlayerInput){

            return;
        }
        
        startGame();
    }


//========================================================================
    [Header("VELVELIO")]
    public Button btnPause;
    public Image pnlPause;
    public Button btnTuto;
    public Image pnlTuto;

    public Image imgVie;
    public Sprite[] sprVies;
    public Image pnlEnd;
    public TextMeshProUGUI tmp_end;

    public List<LevelCreator.Patern> CurrentLevel{set => currentLevel = value;}
    // Start is called before the first frame update
    void Start()
    {
        levelM = this;
        //initialisation
        startSpeed = moveSpeed;
        refreshLife();
        refreshMessage(messageTuto);
        currentLevel = levelC.CurrentLevel;

        pnlTuto.gameObject.SetActive(true);

        btnPause.onClick.AddListener(OnBtnPause);

        btnTuto.onClick.AddListener(OnBtnTuto);

    }

    // Update is called once per frame
    void Update()
    {
        if (isPlayerDead || isPaused){
            return;
        }

        //Dans le cas ou la partie n'est pas lancée
        if (!isRunning){
            countDown();
            return;
        }

        scoring();

        refreshMessage(string.Empty);

        // execution
        foreach (var item in currentLevel){
            // The step is per frame, not per second: at 0.25 and 60 frames a second, the level
            // moves 15 units a second.
            item.instance.transform.position -= new Vector3(0, 0, moveSpeed);
        }

        // change speed
        timerSpeed += Time.deltaTime;
        // Every SpeedDelay seconds the speed is multiplied by acceleration, so 0.25 becomes 0.275,
        // then 0.3025.
        if (timerSpeed > SpeedDelay){
            moveSpeed *= acceleration;
            timerSpeed = 0;
        }
    }

    private void scoring(){

        TimerScore += Time.deltaTime;
        // Gives 15 points per second survived, so 10.5 s gives 157.
        PlayerScore = (int)(TimerScore * 15);

        refreshScore();

    }

/// <summary>
/// Lance compte a rebours puis met en route le jeu une fois terminé
/// </summary>
    public void startGame(){

            // la première fois initialise le timer nécessaire au compte à rebours et donc peut aussi être appelé pour relancer la partie)
            isPlayerInput = true;
            // timer accumulates over the frames in which countDown calls this method. isRunning
            // turns true once timer passes timeToStart, for example above 3 s.
            timer += Time.deltaTime;
            isRunning = timer > timeToStart;

            refreshTimer(!isRunning);
    }

    private bool playerInput(){

        return false;
    }
/// <summary>
/// quand le joueur meurt
/// </summary>
    public void playerDied(Behaviour player){
        
        refreshMessage(messageMort);
        PlayerLife--;

        refreshLife();

        // The score of the life just lost is recorded before TimerScore is zeroed.
        allScores.Add(PlayerScore);
        
        // Only exactly zero ends the game; with PlayerLife 3, that happens on the third collision.
        if (PlayerLife == 0){
            GameOver(player);
            return;
        }
        //ici on relancera le jeu
        TimerScore = 0;

        // Clearing isRunning and timer sends Update back to countDown. isPlayerInput stays true,
        // so the countdown restarts without the tutorial.
        isRunning = false;
        timer = 0;
        levelC.resetLevel();
        player.died();

        moveSpeed = startSpeed;

    }

    public void GameOver(Behaviour player){

        // Sorting ascending puts the best run last, so scores 120, 340, 90 give 340.
        allScores.Sort();
        int score = allScores[allScores.Count - 1];
        // Zeroed speeds and isPlayerDead stop Update from moving or scoring anything further.
        moveSpeed = 0;
        acceleration = 0;
        startSpeed = 0;
        isRunning = false;
        isPlayerDead = true;
        player.gameOver();

        refreshMessage(messageGameOver + score);

        pnlEnd.gameObject.SetActive(true);

        StartCoroutine(Grossir(tmp_end.gameObject, score));    
    }

    public void Pause(){
        isPaused = !isPaused;
    }

        
    public void OnBtnPause()
    {
        Pause();
        // The panel is toggled together with the flag, so the two stay in step as long as they
        // start matching.
        pnlPause.gameObject.SetActive(!pnlPause.gameObject.activeInHierarchy);
    }

    public void OnBtnTuto()
    {
        Audio.son.Lire(Audio.MODE.ouvrir);
        // This first startGame call sets isPlayerInput, which lets countDown run the countdown on
        // the following frames.
        this.startGame();
        pnlTuto.gameObject.SetActive(false);
    }
        System.Collections.IEnumerator Grossir(GameObject go, int TopScore)
    {
        Audio.son.Lire(Audio.MODE.confirmer);
        Vector3 originalScale = go.transform.localScale;
        Vector3 destinationScale = new Vector3(1.3f, 1.3f, 1.3f);
 
        float currentTime = 0.0f;
 
     do
     {
         // Scales from the original size to 1.3 over two seconds, so at 1 s it is halfway.
         go.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
         currentTime += Time.deltaTime;
         yield return null;
     } while (currentTime <= 2);
     yield return new WaitForSeconds(1);
     // Waits one more second after the growth, then hands the best score to Progression.pro.
     Progression.pro.AllerAuxScores(TopScore);
    }
}
