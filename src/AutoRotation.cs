using UnityEngine;

public class AutoRotation : MonoBehaviour
{
    float rotation = 5.0f;

    // Update is called once per frame
    void Update()
    {
        // Turns 5 degrees per second around the local x axis, whatever the frame rate.
        transform.Rotate(Vector3.right * rotation * Time.deltaTime);
    }
}
