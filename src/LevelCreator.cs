using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a rolling list of track segments; segments are reused by toggling them active instead of
/// being destroyed.
/// </summary>
public class LevelCreator : MonoBehaviour
{
    [System.Serializable]
    public class Patern{
        public GameObject prefab;
        [HideInInspector] public GameObject instance;
        /// <summary>
        /// isIstantiate means the instance exists; isUsed means it is currently in the level, so
        /// the same pattern is never placed twice at once.
        /// </summary>
        [HideInInspector] public bool isIstantiate, isUsed;
    }

    [SerializeField, Tooltip("patern vide de départ")] Patern emptyPatern;
    [SerializeField, Tooltip("liste des paterns")] List<Patern> paterns;
    private List<Patern> currentLevel;
    [SerializeField, Tooltip ("nombre de paterns généré au lancement d'une partie")] int initNumber;
    [Tooltip ("longeur des paterns")][SerializeField] int paternSize;

    public List<Patern> CurrentLevel => currentLevel;

    private void Start(){

        currentLevel = new List<Patern>();

        firstStep();

        for(int i = 0; i < initNumber; i++)
            addStep();
        
        // LevelManager reads CurrentLevel in its own Start too; this push covers the case where
        // this Start runs after it.
        if (LevelManager.levelM)
            LevelManager.levelM.CurrentLevel = currentLevel;
    }

    private void Update(){
        // Once the front segment passes z = -50 it is recycled to the end of the track.
        if (currentLevel[0].instance.transform.position.z < -50 )
            nextStep();
    }

    private void firstStep(){
        Patern currentPat = emptyPatern;
        //instanciation du prefab se Patern (si pas déjà instancié)
        if (!currentPat.isIstantiate){
            currentPat.instance = Instantiate(currentPat.prefab);
            currentPat.instance.transform.parent = this.transform;
            currentPat.isIstantiate = true;
        }else{
            // sinon on l'as déjà instancié en le désactiavant donc on le réactive
            currentPat.instance.SetActive(true);
        }
        
        currentPat.isUsed = true;

        // Each segment goes paternSize further along z than the last; with paternSize 50 and the
        // last segment at z 100 the new one goes at 150.
        Vector3 InitPosition = currentLevel.Count > 0 ? currentLevel[currentLevel.Count - 1].instance.transform.position + new Vector3(0, 0, paternSize) : Vector3.zero;
        currentLevel.Add(currentPat);
        currentPat.instance.transform.position = InitPosition;
    }

    [ContextMenu("add step")]
    private void addStep(){
        // choix aléatoire de l'index du patern à rajouter
        int index = Random.Range(0, paterns.Count);
        int nbtest = 1;

        // Probes forward with wraparound for an unused pattern; if every pattern is in use it
        // gives up after 100 tries and reuses the one it stopped on.
        while (paterns[index].isUsed && nbtest < 100){
            nbtest++;
            index = (index == paterns.Count - 1 ? 0 : index + 1);
        }

        if (nbtest == 100){
            Debug.LogError("BLOCKED by level Creator add step");
        }

        Patern currentPat = paterns[index];
        //instanciation du prefab se Patern (si pas déjà instancié)
        if (!currentPat.isIstantiate){
            currentPat.instance = Instantiate(currentPat.prefab);
            currentPat.instance.transform.parent = this.transform;
            currentPat.isIstantiate = true;
        }else{
            // sinon on l'as déjà instancié en le désactiavant donc on le réactive
            currentPat.instance.SetActive(true);
        }
        
        currentPat.isUsed = true;

        Vector3 InitPosition = currentLevel.Count > 0 ? currentLevel[currentLevel.Count - 1].instance.transform.position + new Vector3(0, 0, paternSize) : Vector3.zero;
        currentLevel.Add(currentPat);
        currentPat.instance.transform.position = InitPosition;
    }

    [ContextMenu("next step")]
    private void nextStep(){
        Patern previous = currentLevel[0];
        previous.isUsed = false;
        previous.instance.SetActive(false);

        //destruction du 1er segment
        currentLevel.Remove(previous);

        //rajout d'un segment à la fin
        addStep();
    }

    /// <summary>
    /// remet tout les instances actif/inactif dans createur
    /// remet toutes les instances actif dans manager
    /// </summary>
    public void resetLevel(){
        //on remet tout les instance de createur à un état non utilisé
        currentLevel.ForEach(x => x.isUsed = false);
        // on rend inactif tout les instances l'instance de manager
        CurrentLevel.ForEach(x => x.instance.SetActive(false));
        

        //on supprime les 2 premières instances
        for (int i = 0; i < 2; i++){
            // Assumes at least two segments in the level; fewer would throw here.
            Patern current = currentLevel[i];
            // Clearing the flag makes the next placement instantiate a fresh copy for these two
            // slots.
            current.isIstantiate = false;
            Destroy(current.instance);
        }

        currentLevel.Clear();

        // Rebuilds the start of the track at the origin with the empty pattern in front, like
        // Start does.
        firstStep();

        for (int i = 0; i < initNumber; i++){
            addStep();
        }
        
    }
}
