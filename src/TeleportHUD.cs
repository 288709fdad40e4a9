/*
 * Shows the teleport charge from PlayerController. The indicator slides with teleportCoolDown
 * relative to its cap. It is tinted cyan and the button is drawn when teleportCoolDown is at or
 * below teleportUseCost, and tinted magenta otherwise. A sound plays once when the value reaches
 * zero.
 */
using UnityEngine;

public class TeleportHUD : MonoBehaviour {

	public Texture displayButton;		// texture to show button status
    public static bool playNotification;
    public AudioClip notify;            //control even sound
    public AudioSource notificationSounds;
	
	// Use this for initialization
	void Start () {
        playNotification = true;
        notificationSounds = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        // Lerp clamps the fraction, so a value at or above the cap gives y 0, and zero or less
        // gives -1.5.
        transform.localPosition = new Vector2(0, Mathf.Lerp(-1.5f, 0, PlayerController.teleportCoolDown / PlayerController.teleportCoolDownCap));

        if (PlayerController.teleportCoolDown <= PlayerController.teleportUseCost) {
            gameObject.GetComponent<SpriteRenderer>().material.color = Color.cyan;
        } else {
            gameObject.GetComponent<SpriteRenderer>().material.color = Color.magenta;
        }

        if (playNotification && PlayerController.teleportCoolDown <= 0f) {
            notificationSounds.PlayOneShot(notify, 0.5f);
            playNotification = false;
        }
	}

	void OnGUI () {

        if (PlayerController.teleportCoolDown <= PlayerController.teleportUseCost) {
            GUI.DrawTexture(new Rect(477,680,40,40), displayButton);
        }
	}

}
