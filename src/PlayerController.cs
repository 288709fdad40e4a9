/*
 * Moves the player with the arrow keys or D-pad axes and keeps them inside a fixed rectangle. From
 * level 2, a teleport adds 2 units to one step. Input is read only while the game is neither
 * paused nor over, but BoundaryCheck runs every frame. Teleport cooldown values are static, and
 * each use re-arms TeleportHUD's notification flag.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static float speed = 0.07f; 

    //position coords
    Vector3 move;
    float LeftEdge;
    float RightEdge;
    float BottomEdge;
    float TopEdge;

    //teleport usablity
    float teleportDistance;
    bool teleportReady;
    public static float teleportCoolDown;
    public static float teleportCoolDownCap;

    //teleport power cost
    public static float teleportUseCost;

    void Start()
    {
        move = transform.position;

        //Setting up boundaries
        LeftEdge = -10.1f;
        RightEdge = 8f;
        BottomEdge = -3.4f;
        TopEdge = 5.5f;

        teleportDistance = 0;
        teleportReady = true;
        teleportCoolDown = 40f;
        teleportCoolDownCap = 40;
        teleportUseCost = 20;
    }

    void Update()
    {
        move = transform.position; //keep moves made by others, such as the stairs

        //Only let player move if the game is not paused.
        if (UIManager.paused == false && DoDeathAni.gameOver == false)
        {
            Movement(); //obtain player movement keys and allow for direction changes.

            //Teleportation is unlocked after level 1.
            if (ScoreManager.currentLevel >= 2)
            {
                //obtains teleportation key
                Teleport();
            }
            
        }

        BoundaryCheck(); //keep player within boundaries.
    }

    private void Movement()
    {

        //No matter your direction, your distance will change with teleport distance(just 2). 
        // I did this since I don't have a direction linked to the teleportation being used
        // so instead it just changes each time you use teleport, you will travel further.

        // TV REMOTE Left and PS4 DPad Horzontal
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetAxis("DPad_Horizontal_PS4") < 0f)
        {
            // Each held direction adds its own step, so holding left and up moves diagonally; a
            // step is normally 0.07 and 2.07 while teleportDistance is set.
            move.x -= (speed + teleportDistance) * Timer.DeltaTimeMod;
        }

        // TV REMOTE Right and PS4 DPad Horzontal
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("DPad_Horizontal_PS4") > 0f)
        {
            move.x += (speed + teleportDistance) * Timer.DeltaTimeMod;
        }

        // TV REMOTE Up and PS4 DPad Vertical
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("DPad_Vertical_PS4") < 0f)
        {
            // A negative vertical axis moves up and a positive one moves down.
            move.y += (speed + teleportDistance) * Timer.DeltaTimeMod;
        }

        // TV REMOTE Down and PS4 DPad Vertical
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("DPad_Vertical_PS4") > 0f)
        {
            move.y -= (speed + teleportDistance) * Timer.DeltaTimeMod;
        }

        transform.position = move;
    }

    private void BoundaryCheck()
    {
        // The bounds are x -10.1 to 8 and y -3.4 to 5.5; clamping move and writing it back undoes
        // any overshoot in the same frame.
        if (transform.position.x < (LeftEdge))
        {
            move.x = LeftEdge;
        }

        if (transform.position.x > (RightEdge))
        {
            move.x = RightEdge;
        }

        if (transform.position.y < (BottomEdge))
        {
            move.y = BottomEdge;
        }

        if (transform.position.y > (TopEdge))
        {
            move.y = TopEdge;
        }

        transform.position = move;
    }

    //Just for PC, for now. 
    public void Teleport()
    {
            //Start teleport cooldown timer
            teleportCoolDown -= Time.deltaTime;
            if (teleportCoolDown < 0)
            {
                teleportCoolDown = 0;
            }

            //LeftShift or RightShift
            if (Input.GetButtonDown("Teleport") && teleportReady == true && teleportCoolDown <= teleportUseCost)
            {
                // Teleport runs after Movement in Update, so the extra 2 units apply to the next
                // frame's step and only along the directions held then.
                teleportDistance = 2;
                teleportReady = false; //on cooldown
                // A use needs the cooldown at or below the cost of 20 and adds 20. From the
                // starting 40, the first use is allowed after 20 seconds, and waiting until 0
                // allows two uses in a row.
                teleportCoolDown += teleportUseCost;

            TeleportHUD.playNotification = true;
            }
            else
            {
                // Any frame without a press clears the distance, so the boost lasts a single step.
                teleportDistance = 0;
                teleportReady = true; //off cooldown
            }
    }
}
