using UnityEngine;

public class ShellBehaviour : MonoBehaviour
{
    float xVelocity;
    float yVelocity;
    Color color;

    //Set the minimum and max bounce rotation.
    static float MIN_ROTATE = 8;
    static float MAX_ROTATE = 15;

    //Max and Min falling speed
    static int MIN_DROP_SPEED = 8;
    static int MAX_DROP_SPEED = 15;

    //how many brackets the shell can leap to
    static float MIN_Y_VEL = 3;
    static float MAX_Y_VEL = 8;

    //The maximum and Minimum of the X axis bounce
    static float MIN_X_VEL = -5;
    static float MAX_X_VEL = 5;

    int nextColour;
    int dropSpeed = 8;
    float rotateSpeed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        SetSpeedAndDirection();
    }


    void Update()
    {
        //rotates the shell
        transform.Rotate(new Vector3(0,0,rotateSpeed), Space.Self);

        //drops the shell down the arena
        yVelocity -= dropSpeed *Time.deltaTime;

        Vector3 position = transform.position;
        position.x += xVelocity * 1 * Time.deltaTime;
        position.y += yVelocity * 1 * Time.deltaTime;
        transform.position = position;
    }

    void SetSpeedAndDirection()
    {
        //These methods are just setting the random bounce agle, drop speed, and x velocity.
        rotateSpeed = Random.Range(MIN_ROTATE, MAX_ROTATE);
        // The int overload excludes 15, giving 8 to 14; the float ranges include both ends.
        dropSpeed = Random.Range(MIN_DROP_SPEED, MAX_DROP_SPEED);
        yVelocity = Random.Range(MIN_Y_VEL, MAX_Y_VEL);

        // Redraws until the value is non-zero, so every shell drifts sideways.
        do
        {
            xVelocity = Random.Range(MIN_X_VEL, MAX_X_VEL);
        } while (xVelocity == 0); 

    }
}
