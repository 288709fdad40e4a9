/*
 * Shows the spike pit cooldown. The indicator slides down as the timer runs out, plays a sound
 * once when the pit is ready, draws the button texture while the cooldown is below zero, and
 * raises the power announcement.
 */
using UnityEngine;

public class SpikePitHUD : MonoBehaviour {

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
        // With the 10 s maximum, 5 s left gives y -0.75; at or below zero the indicator stays at
        // -1.5.
        transform.localPosition = new Vector2(0, Mathf.Lerp(-1.5f, 0, SpikePitController.coolDownTimer / SpikePitController.maxCoolDownTimer));

        if (playNotification && SpikePitController.coolDownTimer <= 0) {
            notificationSounds.PlayOneShot(notify, 0.5f);
            playNotification = false;
        }

        // Whenever powerAnnouncement is 0 and the pit is ready, this sets it back to 1, so the
        // check repeats every frame while both hold.
        if(AnnouncementManager.powerAnnouncement == 0 && SpikePitController.coolDownTimer <= 0){
            AnnouncementManager.powerAnnouncement = 1;
        }
	}

	void OnGUI () {
       
        if (SpikePitController.coolDownTimer < 0) {
            GUI.DrawTexture(new Rect(280,680,40,40), displayButton);
        }
	}

}
