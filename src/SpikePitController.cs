/*
 * Runs the spike pit power. When the 10 s cooldown is below zero, pressing SpikePits opens the pit
 * for 1.5 s, restarts the cooldown and re-arms SpikePitHUD's sound. CloseSpikePit counts the open
 * time down and closes the pit. Opening and closing both go through DoPitChildList, which copies
 * pitOpen onto every child collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpikePitController : MonoBehaviour {

    /// <summary>
    /// Static so SpikeAni can read it.
    /// </summary>
    public static bool pitOpen;

    float pitOpenTimer;
    public static float coolDownTimer;
    public static float maxCoolDownTimer;

	// Use this for initialization
	void Start () {
        maxCoolDownTimer = 10f;
        coolDownTimer = maxCoolDownTimer;
        pitOpenTimer = 0;
        pitOpen = false;

		DoPitChildList ();
	}
	
	// Update is called once per frame
	void Update () {
        if (!UIManager.paused && !DoDeathAni.gameOver) {
            ActivateSpikePit();
        }

		// Called outside the pause check, so an open pit's timer keeps running down every frame.
		CloseSpikePit ();		
	}

    public void ActivateSpikePit() {
        //reduce cooldown timer
        coolDownTimer -= Time.deltaTime;
		if(Input.GetButtonDown("SpikePits") && coolDownTimer < 0) {
            pitOpen = true;
            DoPitChildList();
            coolDownTimer = maxCoolDownTimer;
            SpikePitHUD.playNotification = true;
            pitOpenTimer = 1.5F; //this is how long to keep open.
        }
    }

    public void CloseSpikePit() {
        if (pitOpenTimer > 0) {
            pitOpenTimer -= Time.deltaTime;

            if(pitOpenTimer <= 0) {
                pitOpen = false;
                DoPitChildList();
            }
        }
    }

	/// <summary>
	/// The true argument also collects colliders on inactive children, and the list includes this
	/// object's own BoxCollider2D if it has one. Start calls this while pitOpen is false, so all
	/// spikes begin disabled.
	/// </summary>
	public void DoPitChildList () {
        //this does the initial parent griping of pieces.
		List<BoxCollider2D> spikesList = new List<BoxCollider2D>();
		GetComponentsInChildren<BoxCollider2D>(true, spikesList);

        foreach (BoxCollider2D s in spikesList) { //set spikes to show status.
            if (pitOpen) {
                s.enabled = true;
            }
            else {
                s.enabled = false;
            }
        }
	}
}
