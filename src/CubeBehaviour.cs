/*
 * Moves the player between three lanes read from positions, sliding there over lateralSpeed
 * seconds. Every move or death resets timer toward a new target, and any collision is reported to
 * the level manager as a death.
 */
using UnityEngine;

public class CubeBehaviour : Behaviour
{
    enum Position{left, right, middle}
    Position currentPosition;
    Vector3 targetPosition;
    /// <summary>
    /// Indexed by the Position enum cast to int, so the order must stay left, right, middle.
    /// </summary>
    [SerializeField, Tooltip("Position du cube lorsque à Gauche, à Droite, au Millieu (dans cette ordre la)")] Vector3[] positions = new Vector3 [3];
    Rigidbody body;
    [SerializeField, Tooltip("temps que prend le player pour se rendre à sa nouvelle position")] private float lateralSpeed = 1;
    float timer;

    protected override void startChild()
    {
        body = GetComponent<Rigidbody>();
        currentPosition = Position.middle;
        body.MovePosition(transform.position);
    
    }

    void Update(){
        if (timer < lateralSpeed){
            timer += Time.deltaTime;
            // Lerp starts from the current position each frame, so the motion eases in. Lerp
            // clamps its fraction, so once timer reaches lateralSpeed (about one second with the
            // value 1) the body sits exactly on targetPosition.
            body.MovePosition(Vector3.Lerp(transform.position, targetPosition, timer/lateralSpeed));
        }
    }

    public override void moveDown(){}

    public override void moveLeft(){
        // From right this steps to middle, and from middle or left it goes to left, so one press
        // moves at most one lane.
        currentPosition = currentPosition == Position.right ? Position.middle : Position.left;

        targetPosition = positions[(int)currentPosition];
        timer = 0;
    }

    public override void moveRight(){
        currentPosition = currentPosition == Position.left ? Position.middle : Position.right;
        targetPosition = positions[(int)currentPosition];
        timer = 0;
    }

    public override void moveUp(){

    }

    private void OnCollisionEnter(Collision collision){
        LevelManager.levelM.playerDied(this);
    }

    public override void died()
    {
        // Restart position
        currentPosition = Position.middle;
        targetPosition = positions[(int)currentPosition];
        timer = 0;
    }

    public override void gameOver()
    {
        controller.enabled = false;
    }
}
