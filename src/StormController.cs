/*
 * Runs the storm power once the level reaches 4. When the 15 s cooldown is below zero, pressing
 * Storm activates it for 2 s: it plays the spawn sound, restarts the cooldown, re-arms StormHUD's
 * sound and calls DoStormChildList to enable child colliders and show child sprites.
 * DeactivateStorm runs every frame, counts the active time down and calls DoStormChildList again
 * to switch them off. stormActive is static so StormAni can follow it.
 */
using UnityEngine;
using System.Collections.Generic;

public class StormController : MonoBehaviour {

    public AudioClip spawnClip;
    public AudioSource audioList;
    public static bool stormActive;
    float stormActiveTimer;
    public static float coolDownTimer;
    public static float maxCoolDownTimer;

	// Use this for initialization
	void Start () {
        maxCoolDownTimer = 15f;
        coolDownTimer = maxCoolDownTimer;
        stormActiveTimer = 0;

		DoStormChildList ();
	}
	
	// Update is called once per frame
	void Update () {
        //reduce cooldown

        if (!UIManager.paused && !DoDeathAni.gameOver) {
            ActivateStorm();
        }

        // Called outside the pause check, so an active storm's timer keeps running down.
        DeactivateStorm();
	}

    public void ActivateStorm() {
        if (ScoreManager.currentLevel >= 4) {
            coolDownTimer -= Time.deltaTime;
        }
        if (Input.GetButtonDown("Storm") && coolDownTimer < 0) {
            stormActive = true;
            audioList.PlayOneShot(spawnClip, 0.5f);
            DoStormChildList();
            coolDownTimer = maxCoolDownTimer;
            StormHUD.playNotification = true;
            stormActiveTimer = 2F;
        }
    }

    public void DeactivateStorm() {
        if(stormActiveTimer > 0) {
            stormActiveTimer -= Time.deltaTime;

            if(stormActiveTimer <= 0) {
                stormActive = false;
                DoStormChildList();
            }
        }
        
    }

	/// <summary>
	/// Also collects colliders and renderers on inactive children. Start calls this while
	/// stormActive is false, so the storm begins with colliders off and sprites at alpha zero.
	/// </summary>
	public void DoStormChildList () {
        //this does the initial parent griping of pieces.
		List<BoxCollider2D> colliderList = new List<BoxCollider2D>();
		GetComponentsInChildren<BoxCollider2D>(true, colliderList);

        foreach (BoxCollider2D s in colliderList) { //set storm tiles to show status.
            if (stormActive) {
                s.enabled = true;
            }
            else {
                s.enabled = false;
            }
        }

        // Every child sprite gets the same color; only the alpha differs between active and
        // inactive.
        List<SpriteRenderer> spriteList = new List<SpriteRenderer>();
        GetComponentsInChildren<SpriteRenderer>(true, spriteList);

        foreach (SpriteRenderer s in spriteList) { //set storm tiles to show status.
            if (stormActive) {
                s.material.color = new Color(1f, 238f / 255f, 0f, 1f);
            } else {
                s.material.color = new Color(1f, 238f / 255f, 0f, 0f);
            }
        }

	}
}
