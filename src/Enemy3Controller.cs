/*
 * Slowly turns toward the player and chases them, dropping a toxin object at its own position
 * after one second and then every quarter second while alive. Touching a power adds 200 score,
 * disables its polygon collider and destroys the enemy 0.25 seconds later.
 */
using UnityEngine;

public class Enemy3Controller : MonoBehaviour
{
    /// <summary>
    /// Static, so a change made anywhere applies to every Enemy3 at once; 0.01 is one sixth of
    /// Enemy1's base speed.
    /// </summary>
    public static float speed = 0.01f;

    public AudioClip spawnClip;
    public AudioClip deathClip;

    public AudioSource audioList;

    GameObject player;
    Vector3 playerPosition;
    Transform target;

    Animator anim;
    bool isDead;
    float deathTimer;
    float deployToxinTimer;

    public Object Toxin;

    // Start is called before the first frame update
    void Start()
    {
        audioList = GetComponent<AudioSource>(); //allows for enemy audio
        audioList.PlayOneShot(spawnClip, 0.5f);

        player = GameObject.Find("Player");

        target = GameObject.FindWithTag("Player").transform;

        deployToxinTimer = 1;

        anim = GetComponentInChildren<Animator>();
        isDead = false;
        deathTimer = 0.25f;
    }

    // Update is called once per frame
    void Update()
    {
        
        Movement();
        
        DeployToxin();
        Death();
    }

    public void Movement()
    {
        //Face the player and then chase them
        float deltaAngle = 0;

        //line up point of the enemy facing the direction of movement.
        Vector3 dir = transform.InverseTransformPoint(target.position);
        deltaAngle = Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg;

        transform.Rotate(0, 0, -deltaAngle);

        playerPosition = player.transform.position;
        
        transform.position = Vector3.MoveTowards(transform.position, playerPosition, speed * Timer.DeltaTimeMod);
    }

    public void DeployToxin()
    {
        if (isDead == false)
        {
            // This is checked before the decrement, so a drop happens on the first frame after the
            // timer goes negative, and the reset to 0.25 sets the spacing between drops.
            if (deployToxinTimer < 0)
            {
                Instantiate(Toxin, transform.position, Quaternion.identity); //creates a game object at the enemy location
                deployToxinTimer = 0.25f;
            }

            deployToxinTimer -= Time.deltaTime;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Spike Pit" || other.gameObject.tag == "Fire Pit" || other.gameObject.tag == "Storm" || other.gameObject.tag == "Shield")
        {
            ScoreManager.scoreCache += 200;
            ScoreManager.multiplierTimer = 0.5f;
            ScoreManager.multiplier++;

            audioList.PlayOneShot(deathClip, 0.5f);
            isDead = true;
        }
    }

    public void Death()
    {
        if (isDead)
        {
            // Once isDead is set, this runs every frame, resending death state 99 until the 0.25
            // second timer goes negative.
            GetComponent<PolygonCollider2D>().enabled = false; //so enemy stops interacting with the player

            anim.SetInteger("enemy3AniState", 99); //set the death animation

            deathTimer -= Time.deltaTime;

            if (deathTimer < 0)
            {
                Destroy(gameObject); //destroy enemy after death animation has played
            }

        }

    }
}
