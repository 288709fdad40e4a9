/*
 * Runs a red pit for three seconds: it grows for the first 1.5 seconds, up to an x scale of 2,
 * then shrinks until the timer ends and destroys itself. Growth and shrinking are applied per
 * frame rather than per second, so the frame rate sets the size reached.
 */
using UnityEngine;

public class FirePitController : MonoBehaviour
{
    private float pitXScale;

    private bool pitCollapse;

    Animator anim;

    private float pitTimer;
   
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().material.color = Color.red;

        pitXScale = transform.localScale.x;

        pitCollapse = false;

        pitTimer = 3; // how long the pit lasts

        anim = GetComponentInChildren<Animator>();

        anim.SetInteger("enemy2AniState", 31);
    }

    // Update is called once per frame
    void Update()
    {
        // the pit lasts for 3 seconds
        pitTimer -= Time.deltaTime;

        ExpandPit();
        CollapsePit();

        Debug.Log(pitCollapse);
    }

    public void ExpandPit()
    {
         if(pitTimer >= 1.5)
        {
            // Growth stops at an x scale of 2; at 60 frames per second, 90 frames of shrinking
            // then remove 0.9.
            transform.localScale += new Vector3(0.1f, 0.1f, 0); //so the size of the pit goes up
            pitXScale = transform.localScale.x;


            if (pitXScale > 2)
            {
                transform.localScale -= new Vector3(pitXScale - 2, pitXScale - 2, 0); // take back the growth past 2
                pitXScale = 2;
            }
        }

        // The switch to collapse happens once, and because Update calls ExpandPit before
        // CollapsePit, shrinking starts in that same frame.
        if (pitTimer < 1.5 && pitCollapse == false)
        {
            pitXScale = 2;
            pitCollapse = true;
        }

    }

    public void CollapsePit()
    {
        if (pitCollapse == true)
        {
            transform.localScale -= new Vector3(0.01f, 0.01f, 0); //so the size of the pit goes down
            pitXScale = transform.localScale.x;


            if (pitTimer <= 0)
            {
                pitXScale = 0.1f;
                Destroy(gameObject); // get rid of the game object once finished
            }
        }
    }
}
