/*
 * Gives the player a one-hit shield once the level reaches 5. When the cooldown is below zero,
 * pressing Shield turns on the sprite and trigger collider. The first enemy or fireball that
 * touches the shield is destroyed, the shield drops, the 15 s cooldown restarts, and ShieldHUD is
 * re-armed to chime when the shield is ready again.
 */
using UnityEngine;

public class ShieldController : MonoBehaviour {

    CircleCollider2D shieldUpCollider;
    SpriteRenderer shieldUpSprite;
    public static float coolDownTimer;
    public static float maxCoolDownTimer;
   
	// Use this for initialization
	void Start () {
        shieldUpCollider = gameObject.GetComponent<CircleCollider2D>();
        shieldUpSprite = gameObject.GetComponent<SpriteRenderer>();
        shieldUpCollider.enabled = false;
        shieldUpSprite.enabled = false;
        maxCoolDownTimer = 15f;
        coolDownTimer = maxCoolDownTimer;

	}
	
	// Update is called once per frame
	void Update () {
        if (!UIManager.paused && !DoDeathAni.gameOver) {
            ActivateShield();
        }
	}

    public void ActivateShield() {
        if (ScoreManager.currentLevel >= 5) {
            // Counts down only at level 5 and above, and only when Update calls this outside pause
            // and game over.
            coolDownTimer -= Time.deltaTime;
        }

        // Activation leaves the cooldown alone; only DestroyShield resets it, so the shield stays
        // up until it absorbs a hit.
        if (Input.GetButtonDown("Shield") && coolDownTimer < 0f) {
            shieldUpSprite.enabled = true;
            shieldUpCollider.enabled = true;
        }
    }

    public void DestroyShield() {
        shieldUpSprite.enabled = false;
        shieldUpCollider.enabled = false;
        coolDownTimer = maxCoolDownTimer;
        ShieldHUD.playNotification = true;
        
    }
    
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Enemy1" || other.tag == "Enemy2" || other.tag == "Enemy3") {
            Destroy(other.gameObject);
            DestroyShield();
        }

        if(other.tag == "Fireball") {
            Destroy(other.gameObject);
            DestroyShield();
        }
    }
}
