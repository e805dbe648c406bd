/*
 * Base for input sources: init stores the Behaviour, and subclasses call the protected move
 * methods, which forward to it.
 */
using UnityEngine;

public abstract class Controller : MonoBehaviour
{
    Behaviour behaviour;

    public void init(Behaviour b){
        behaviour = b;
    }

    protected void moveLeft(){
        behaviour.moveLeft();
    }

    protected void moveRight(){
        behaviour.moveRight();
    }

    protected void moveUp(){
        behaviour.moveUp();
    }

    protected void moveDown(){
        behaviour.moveDown();
    }
}
