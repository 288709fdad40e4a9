/*
 * Drops a fire pit where the player stood. Pressing FirePit with the cooldown at or below zero
 * records the player's position, restarts the 15 s cooldown, re-arms FirePitHUD's sound and starts
 * pitDelay. When the delay runs out, the pit prefab spawns at the recorded spot, not where the
 * player has moved since.
 */
using UnityEngine;

public class SummonFirePitController : MonoBehaviour {

    public AudioClip spawnClip;
    public AudioSource audioList;

	GameObject player;
	Vector3 playerPosition;
	public Transform firePit;

	/// <summary>
	/// The first delay comes from the Inspector; each spawn resets it to 0.1 s, which is used from
	/// then on.
	/// </summary>
	public float pitDelay;
	bool pitDelayStart;

    public static float coolDownTimer;
    public static float maxCoolDownTimer;

	// Use this for initialization
	void Start () {
		// Looks up the object named "Player" once; each activation reads its position.
		player 	= GameObject.Find("Player");
		pitDelayStart = false;
        maxCoolDownTimer = 15f;
        coolDownTimer = maxCoolDownTimer;
	}
	
	// Update is called once per frame
	void Update () {
        if (ScoreManager.currentLevel >= 3) {
            coolDownTimer -= Time.deltaTime;
        }
        if (!UIManager.paused && !DoDeathAni.gameOver) {
            PlaceFirePit();
        }
    }

	public void PlaceFirePit() {
        
		// The test is <= 0, so the exact zero ScoreManager sets on reaching level 3 is enough to
		// fire.
		if (Input.GetButtonDown("FirePit") && coolDownTimer <= 0) {
			playerPosition = player.transform.position;
			pitDelayStart = true;
            coolDownTimer = maxCoolDownTimer;
            FirePitHUD.playNotification = true;
        }

		if (pitDelayStart) {
			pitDelay -= Time.deltaTime;
			if(pitDelay <= 0) {
				Instantiate(firePit, playerPosition, Quaternion.identity);
                audioList.PlayOneShot(spawnClip, 3.0f);
                pitDelayStart = false;
				pitDelay = 0.1f;
			}
		}
	}
}
