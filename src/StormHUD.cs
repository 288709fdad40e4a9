/*
 * Shows the storm cooldown. The indicator slides down as the timer runs out, a sound plays once
 * when the storm is ready, and the button texture is drawn while the cooldown is below zero.
 */
using UnityEngine;

public class StormHUD : MonoBehaviour {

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
        // With the 15 s maximum, 7.5 s left gives y -0.75; once the timer is at or below zero the
        // indicator stays at -1.5.
        transform.localPosition = new Vector2(0, Mathf.Lerp(-1.5f, 0, StormController.coolDownTimer / StormController.maxCoolDownTimer));

        if (playNotification && StormController.coolDownTimer <= 0) {
            notificationSounds.PlayOneShot(notify, 0.5f);
            playNotification = false;
        }
	}

	void OnGUI () {
       
        if (StormController.coolDownTimer < 0) {
            GUI.DrawTexture(new Rect(872,680,40,40), displayButton);
        }
	}
}
