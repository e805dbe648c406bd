/*
 * On start, destroys the game object of any existing Progression.pro instance.
 */
using UnityEngine;

public class AntiProgression : MonoBehaviour
{
    void Start()
    {
        if (Progression.pro != null)
        {
            Destroy(Progression.pro.gameObject);
        }
    }
}
