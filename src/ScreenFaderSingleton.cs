using UnityEngine;

/// <summary>
/// Left over from earlier scenes; the training screen removes it on arrival.
/// </summary>
public class ScreenFaderSingleton : MonoBehaviour
{
}
