/*
 * Chases the player every frame, nudges itself apart when it touches another Enemy1, and dies on
 * touching a power. Update either moves or counts down a short crowd pause, then runs the death
 * check, then updates facing animations only while alive. Toxin halves its speed while the two
 * overlap. A death adds score, disables the collider, plays state 99 and destroys the object after
 * half a second.
 */
using UnityEngine;

public class Enemy1Controller : MonoBehaviour
{
    private float speed = 0.06f;

    public AudioClip bumpClip;
    public AudioClip spawnClip;
    public AudioClip deathClip;

    public AudioSource audioList;

    /// <summary>
    /// A bumpTimer of exactly 5 means the bump sound is ready; any lower value counts down in
    /// Update to zero and snaps back to 5, so the sound plays at most about once every 5 seconds.
    /// </summary>
    float bumpTimer;

    GameObject player;
    Vector3 playerPosition;

    public CircleCollider2D enemyProximityTrigger;
    Vector3 enemy1Pos;

    Animator anim;
    int state;

    private bool crowdPause;
    private float crowdPauseTimer;

    private bool isDead;
    private float deathTimer;
    
    // Start is called before the first frame update
    void Start()
    {
        audioList = GetComponent<AudioSource>();
        audioList.PlayOneShot(spawnClip, 0.5f);

        bumpTimer = 5f;

        player = GameObject.Find("Player");

        enemy1Pos = transform.position;

        anim = GetComponentInChildren<Animator>();
        // 10 is the idle state; DoAnimations sets 11, 21, 31 or 41 for down, right, up and left,
        // and Death sets 99.
        state = 10;

        crowdPause = false;

        isDead = false;
        deathTimer = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if(!crowdPause && !isDead)
        {
            Movement();
        }
        else if (crowdPause)
        {
            // While paused, chasing stops until the 0.1 second timer from FightCrowd runs out; a
            // dead enemy takes neither branch and stays where it is.
            crowdPauseTimer -= Time.deltaTime;

            if(crowdPauseTimer <= 0)
            {
                crowdPause = false;
            }
        }

        Death();

        if(!isDead)
        {
            DoAnimations();
        }

        //play bump sound timer
        if(bumpTimer < 5)
        {
            bumpTimer -= Time.deltaTime;
        }
        if(bumpTimer <= 0)
        {
            bumpTimer = 5;
        }
        
    }

    public void Movement()
    {
        // DoAnimations also reads this cached position, so during a crowd pause the facing uses
        // the last position seen here.
        playerPosition = player.transform.position;
        //change enemy direction and position based on player position
        transform.position = Vector3.MoveTowards(transform.position, playerPosition, speed * Timer.DeltaTimeMod);
        
    }

    public void FightCrowd()
    {
        // This shifts the current facing state by one, for example 21 becomes 22.
        state++;
        anim.SetInteger("enemy1AniState", state);

        crowdPause = true;

        if(bumpTimer == 5)
        {
            audioList.PlayOneShot(bumpClip, 0.5f);
            bumpTimer -= Time.deltaTime;
        }

        crowdPauseTimer = 0.1f;

        // Random.Range with int arguments excludes the upper bound, so one of four nudges of 0.1
        // units is picked.
        switch (Random.Range(0, 4))
        {
            case 0:
                transform.Translate(0.1f, 0, 0);
                break;

            case 1:
                transform.Translate(0, 0.1f, 0);
                break;

            case 2:
                transform.Translate(-0.1f, 0, 0);
                break;

            case 3:
                transform.Translate(0, -0.1f, 0);
                break;
        }
    }

    //Collide with enemy
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy1")
        {
            FightCrowd();
        }

        //collide with Power
        if (other.tag == "Spike Pit" || other.tag == "Fire Pit" || other.tag == "Storm" || other.tag == "Shield")
        {
            // Each kill adds 100 to scoreCache, sets multiplierTimer to 0.5 and raises the
            // multiplier by one.
            ScoreManager.scoreCache += 100;
            ScoreManager.multiplierTimer = 0.5f;
            ScoreManager.multiplier++;

            audioList.PlayOneShot(deathClip, 0.5f);
            isDead = true;
        }
       
    }

    //Collide with toxin
    private void OnTriggerStay2D(Collider2D other)
    {
        //slowed by toxin
        if (other.tag == "Toxin")
        {

            // Leaving one toxin restores full speed, but if another toxin still overlaps, the next
            // OnTriggerStay2D call halves it again.
            speed = 0.03f;
        }
    }

    //Exit Toxin
    private void OnTriggerExit2D(Collider2D other)
    {
        //back to normal from toxin
        if (other.tag == "Toxin")
        {

            speed = 0.06f;
        }
    }

    public void DoAnimations()
    {
        enemy1Pos = transform.position;

        // Within 1 unit horizontally the vertical direction wins; for example, a player 0.5 to the
        // right and above gives up, state 31.
        if (Mathf.Abs(enemy1Pos.x - playerPosition.x) < 1)
        {
            if (enemy1Pos.y < playerPosition.y)
            {
                // UP
                state = 31;
                anim.SetInteger("enemy1AniState", state);
            }
            else if (enemy1Pos.y > playerPosition.y)
            {
                // DOWN
                state = 11;
                anim.SetInteger("enemy1AniState", state);
            }
        }
        else if (enemy1Pos.x > playerPosition.x)
        {
            // LEFT
            state = 41;
            anim.SetInteger("enemy1AniState", state);
        }
        else if (enemy1Pos.x < playerPosition.x)
        {
            //RIGHT
            state = 21;
            anim.SetInteger("enemy1AniState", state);
        }
        else
        {
            state = 10;
            anim.SetInteger("enemy1AniState", state);
        }
    }

    public void Death()
    {
        if(isDead)
        {
            // Once isDead is set, this runs every frame, disabling the collider and resending
            // state 99 until the timer drops below zero.
            GetComponent<CircleCollider2D>().enabled = false; //so enemy stops interacting with the player

            state = 99; //animation state for death
            anim.SetInteger("enemy1AniState", state);

            deathTimer -= Time.deltaTime;

            if(deathTimer < 0)
            {
                Destroy(gameObject); //destroy enemy after death animation has played
            }

        }
    }

}
