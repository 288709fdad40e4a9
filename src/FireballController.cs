/*
 * Turns a fireball toward the player once on spawn, waits one second, then flies along its facing
 * at 5 units per second. It plays the shoot sound during the first half second of flight and
 * destroys itself three seconds after launch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FireballController : MonoBehaviour
{
    public AudioClip shootClip;

    public static float speed = 5f;

    /// <summary>
    /// Static, so each new fireball's Start replaces the source that every live fireball checks and
    /// plays through.
    /// </summary>
    public static AudioSource audioFireBall;

    private float warmUpTimer;
    Rigidbody2D rb;
    Transform target;

    void Start()
    {
        audioFireBall = GetComponent<AudioSource>();

        warmUpTimer = 1;

        target = GameObject.FindWithTag("Player").transform;
        rb = GetComponent<Rigidbody2D>();

        OrientFireball();
    }

    void Update()
    {
        LaunchFireball();
    }

    public void OrientFireball()
    {
        //Face the target
        float deltaAngle = 0;

        //line up point of the enemy facing the direction of movement.
        Vector3 dir = transform.InverseTransformPoint(target.position);
        deltaAngle = Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg;

        transform.Rotate(0, 0, -deltaAngle);
    }

    public void LaunchFireball()
    {
        if(warmUpTimer < 0)
        {
            
            rb.velocity = transform.up * speed; //shoots the fireball in the direction it faces

            if (!audioFireBall.isPlaying && warmUpTimer > -.5f)
            {
                audioFireBall.PlayOneShot(shootClip, 0.5f);
            }
        }

        warmUpTimer -= Time.deltaTime;

        // The timer keeps falling after launch, so -3 means four seconds after spawn.
        if (warmUpTimer < -3)
        {
            Destroy(gameObject);
        }
    }
}
