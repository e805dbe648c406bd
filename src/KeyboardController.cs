/*
 * Reads arrow key presses each frame and forwards each one to the linked behaviour, so several
 * keys pressed in one frame all fire.
 */
using UnityEngine;

public class KeyboardController : Controller
{
    private void Update() {

        if (Input.GetKeyDown(KeyCode.DownArrow)) {
            moveDown();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow)) {
            moveUp();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow)){
            moveRight();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow)){
            moveLeft();
        }
    }
}
