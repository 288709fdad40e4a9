/*
 * Keeps a fireball-shooting enemy in the lower strip of the arena while it turns toward the player
 * and chases them. Movement computes a step, BoundaryCheck clamps it and writes the position, and
 * then the fireball countdown and death check run in that order. Each shot pauses the chase for
 * one second. Touching a power adds 150 score and destroys the enemy after a 0.25 second death
 * animation.
 */
using UnityEngine;

public class Enemy2SouthController : MonoBehaviour
{
    /// <summary>
    /// This enemy runs along the south wall and shoots fireballs at the player.
    /// The spawn manager will spawn 2 of them. One for the north and one for the south.
    /// </summary>
    /// 

    public static float speed = 0.04f;

    public AudioClip deathClip;
    public AudioSource audioList;

    GameObject player;
    Vector3 playerPosition;
    /// <summary>
    /// This holds the position computed for this frame; only BoundaryCheck assigns it to the
    /// transform.
    /// </summary>
    Vector3 move;

    Transform target;

    bool dontMove;
    float dontMoveTimer;

    float LeftEdge;
    float RightEdge;
    float TopEdge;

    public float fireballTimer;
    public Object Fireball;

    Animator anim;
    bool isDead;
    float deathTimer;

    // Start is called before the first frame update
    void Start()
    {
        audioList = GetComponent<AudioSource>();

        player = GameObject.Find("Player");

        move = transform.position;

        target = GameObject.FindWithTag("Player").transform; //references player
        dontMove = false;
       

        LeftEdge = -5.4f;
        RightEdge = 3.4f;
        // Only an upper bound on y is kept, so the enemy stays at y -1.75 or below; for example, a
        // step to y -1.2 is clamped back to -1.75.
        TopEdge = -1.75f;

        fireballTimer = 5f;

        anim = GetComponentInChildren<Animator>();
        isDead = false;
        deathTimer = 0.25f;
    }

    // Update is called once per frame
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
            // The angle runs clockwise from local up to the player, so rotating by its negative
            // turns this enemy's up toward them; a player straight behind gives 180.
            deltaAngle = Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg;

            transform.Rotate(0, 0, -deltaAngle);
            playerPosition = player.transform.position;

            move = Vector3.MoveTowards(transform.position, playerPosition, speed * Timer.DeltaTimeMod);

        }
        else
        {
            // During the pause, move keeps its last value, so the enemy stays in place until the
            // one second runs out.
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
            // When the player is back inside this edge, Movement runs again and recomputes move
            // from the current position toward the player, replacing the clamp.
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

        if(transform.position.y >= (TopEdge))
        {
            move.y = TopEdge;
            if(playerPosition.y < TopEdge)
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
                // The shot appears half a unit ahead along the enemy's up direction, after which
                // the chase halts for one second and the 5 second countdown restarts.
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
