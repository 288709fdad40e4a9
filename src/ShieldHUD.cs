/*
 * Shows the shield cooldown: the object slides from y 0 to -1.5 as the timer runs out, a sound
 * plays once when it reaches zero, and a button texture is drawn while it is below zero.
 */
using UnityEngine;

public class ShieldHUD : MonoBehaviour {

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
        // Lerp clamps its fraction to 0..1. A full 15 s timer gives y 0, 7.5 s gives -0.75, and
        // any negative timer stays at -1.5.
        transform.localPosition = new Vector2(0, Mathf.Lerp(-1.5f, 0, ShieldController.coolDownTimer / ShieldController.maxCoolDownTimer));

        if (playNotification && ShieldController.coolDownTimer <= 0) {
            notificationSounds.PlayOneShot(notify, 0.5f);
            playNotification = false;
        }
	}

	void OnGUI () {
       
        if (ShieldController.coolDownTimer < 0) {
            GUI.DrawTexture(new Rect(1070,680,40,40), displayButton);
        }
	}
}
