/*
 * Turns a horizontal swipe of the first touch into a single left or right move.
 */
using UnityEngine;

public class TactilController : Controller
{
    bool waiting;

    private void Update(){


        if (Input.touchCount > 0){
            if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                waiting = false;
            }
        }

        // After a move, waiting blocks further moves until that touch ends, so one swipe gives
        // only one lane change.
        if (waiting) return;
        
        

        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                if (Input.GetTouch(0).deltaPosition.x > 0) {
                    moveRight();
                    waiting = true;
                }

                if (Input.GetTouch(0).deltaPosition.x < 0) {
                    moveLeft();
                    waiting = true;
                }
            }
    }
}
