/*
 * Makes the attached camera render a depth texture, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class cameraDepth : MonoBehaviour
{
    private Camera cam;

    private void Start() {
        cam = GetComponent<Camera>();
        cam.depthTextureMode = DepthTextureMode.Depth;
    }
}
