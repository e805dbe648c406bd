/*
 * Keeps one persistent sound player reachable through the static son field and plays one of four
 * configured clips, either by name or by MODE value. The first instance to wake stores itself and
 * survives scene loads, and any later copy destroys its own game object.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Audio : MonoBehaviour
{
        public enum MODE
        {
            ouvrir,confirmer,retour,erreur
        }

        public static Audio son;
        [Header("Son")]
        public AudioClip ac_ouvrir;
        public AudioClip ac_confirmer, ac_retour, ac_erreur;

        private AudioSource AS;


        void Awake()
        {
            // Active le singleton
            if (!son)
            {
                son = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            // AS is set only here, so the Lire methods rely on Start having run before they are
            // called.
            AS = GetComponent<AudioSource>();
        }

        public void LireConfirmer() {
            AS.PlayOneShot(ac_confirmer);
        }

        public void LireOuvrir()
        {
            AS.PlayOneShot(ac_ouvrir);
        }

        public void LireRetour(){
            AS.PlayOneShot(ac_retour);
        }

        public void LireErreur(){
            AS.PlayOneShot(ac_erreur);
        }

        public void Lire(MODE mode)
        {
            // A MODE value outside the four cases plays nothing.
            switch (mode)
            {
                case MODE.confirmer:
                    LireConfirmer();
                    break;

                case MODE.ouvrir:
                    LireOuvrir();
                    break;

                case MODE.retour:
                    LireRetour();
                    break;

                case MODE.erreur:
                    LireErreur();
                    break;
            }
        }       
}
