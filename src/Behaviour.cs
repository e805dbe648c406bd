using UnityEngine;

public abstract class Behaviour : MonoBehaviour
{
    [Tooltip ("Script de controller pour ce behaviour")] protected Controller controller;
    public Controller ctrl_clavier;
    public Controller ctrl_tactile;
    bool isPause;

    private void Start(){
        // Touch input is the controller that pause and game over stop; the keyboard is handed this
        // behaviour too, so its arrows move the player.
        controller = ctrl_tactile;
        controller.init(this);
        ctrl_clavier.init(this);
        startChild();
    }

    protected abstract void startChild();

    public virtual void isPaused(){

        isPause = !isPause;

        // Pausing only stops the controller's input; the behaviour's own Update keeps running.
        controller.enabled = !isPause;
    }

    public abstract void moveLeft();
    public abstract void moveRight();
    public abstract void moveUp();
    public abstract void moveDown();

    public abstract void died();
    public abstract void gameOver();
}
