/*
 * Keeps a fireball-shooting enemy in the upper strip of the arena while it turns toward the player
 * and chases them. Each frame, Movement computes a step, BoundaryCheck clamps that step and is the
 * only place that writes the position, and then the fireball countdown and death check run. Each
 * shot freezes the chase for one second. Touching a power adds 150 score and destroys the enemy
 * after a 0.25 second death animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy2NorthController : MonoBehaviour
{
    /// <summary>
    /// This enemy runs along the north wall and shoots fireballs at the player.
    /// The spawn manager will spawn 2 of them. One for the north and one for the south.
    /// </summary>
    /// 
    public AudioClip spawnClip;
    public AudioClip deathClip;
    public AudioSource audioList;

    public static float speed = 0.03f;

    GameObject player;
    Vector3 playerPosition;
    /// <summary>
    /// This is the position computed for this frame; BoundaryCheck assigns it to the transform, so
    /// Movement alone never moves the enemy.
    /// </summary>
    Vector3 move;

    Transform target;

    bool dontMove;
    float dontMoveTimer;

    float LeftEdge;
    float RightEdge;
    float BottomEdge;

    public float fireballTimer;
    public Object Fireball;

    Animator anim;
    bool isDead;
    float deathTimer;

    void Start()
    {
        audioList = GetComponent<AudioSource>();
        audioList.PlayOneShot(spawnClip, 0.5f);

        player = GameObject.Find("Player");

        move = transform.position;

        target = GameObject.FindWithTag("Player").transform;
        dontMove = false;
        

        LeftEdge = -5.4f;
        RightEdge = 3.4f;
        // Only a lower bound on y is kept, so the enemy stays at y 3.9 or above; for example, a
        // step to y 3.5 is clamped back to 3.9.
        BottomEdge = 3.9f;

        fireballTimer = 5f;

        anim = GetComponentInChildren<Animator>();
        isDead = false;
        deathTimer = 0.25f;
    }

    void Update()
    {
        //updates in VVVVVVV order

        Movement();
        BoundaryCheck();
        ShootFireball();

        Death();
    }

    public void Movement()
    {
        if (dontMove == false)
        {
            //Face the player and then chase them
            float deltaAngle = 0;

            //line up point of the enemy facing the direction of movement.
            Vector3 dir = transform.InverseTransformPoint(target.position);
            // InverseTransformPoint gives the player's position in local space, and Atan2(x, y) is
            // the clockwise angle from local up to the player. For example, a player at local (1,
            // 0) gives 90, and rotating by -90 turns up toward them.
            deltaAngle = Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg;

            transform.Rotate(0, 0, -deltaAngle);
            playerPosition = player.transform.position;

            move = Vector3.MoveTowards(transform.position, playerPosition, speed * Timer.DeltaTimeMod);

        }
        else
        {
            // While frozen after a shot, move keeps its last value, so BoundaryCheck holds the
            // enemy in place.
            dontMoveTimer -= Time.deltaTime;

            if (dontMoveTimer < 0)
            {
                dontMove = false;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Spike Pit" || other.gameObject.tag == "Fire Pit" || other.gameObject.tag == "Storm" || other.gameObject.tag == "Shield")
        {
            ScoreManager.scoreCache += 150;
            ScoreManager.multiplierTimer = 0.5f;
            ScoreManager.multiplier++;

            audioList.PlayOneShot(deathClip, 1f);
            isDead = true;
        }
    }

    private void BoundaryCheck()
    {

        if (transform.position.x <= (LeftEdge))
        {
            
            move.x = LeftEdge;
            // If the player is back inside the edge, Movement runs again and recomputes move
            // toward them, so a step away from the wall replaces the clamp.
            if(playerPosition.x > LeftEdge)
            {
                Movement();
            }
        }

        if (transform.position.x >= (RightEdge))
        {
            
            move.x = RightEdge;
            if(playerPosition.x < RightEdge)
            {
                Movement();
            }
        }

        if(transform.position.y <= (BottomEdge))
        {
            move.y = BottomEdge;
            if (playerPosition.y > BottomEdge)
            {
                Movement();
            }
        }

        transform.position = move;
    }
    
    public void ShootFireball()
    {
        if (isDead == false)
        {
            if (fireballTimer < 0)
            {
                // The fireball appears half a unit along the enemy's facing, only once the timer
                // is already negative, so shots come about every 5 seconds.
                Instantiate(Fireball, transform.position + (transform.up / 2), Quaternion.identity);
                dontMove = true;
                dontMoveTimer = 1;
                fireballTimer = 5;
            }

            fireballTimer -= Time.deltaTime;
        }
    }

    public void Death()
    {
        if (isDead)
        {
            GetComponent<CircleCollider2D>().enabled = false; //so enemy stops interacting with the player

            anim.SetInteger("enemy2AniState", 99); //set the death animation

            deathTimer -= Time.deltaTime;

            if (deathTimer < 0)
            {
                Destroy(gameObject); //destroy enemy after death animation has played
            }

        }
    }

}
