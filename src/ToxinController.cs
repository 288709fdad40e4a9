/*
 * Destroys its object about 2 s after Start, setting the Animator's "iceDestroy" bool during the
 * last 0.25 s.
 */
using UnityEngine;

public class ToxinController : MonoBehaviour {

    float destroySelfTimer;
    Animator anim;

	// Use this for initialization
	void Start () {
        destroySelfTimer = 2F;
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        // The check comes before the decrement, so removal happens on the frame after the timer
        // drops below zero.
        if (destroySelfTimer < 0) {
            Destroy(gameObject);
        }
        else if (destroySelfTimer <= 0.25F) {
            anim.SetBool("iceDestroy", true);
        }

        destroySelfTimer -= Time.deltaTime;
	}
}
