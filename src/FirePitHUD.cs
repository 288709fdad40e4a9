/*
 * Slides this indicator from local y 0 at full cooldown down to -1.5 when ready; for example, half
 * the cooldown left gives -0.75. It plays a chime once when SummonFirePitController's cooldown
 * reaches zero and draws a button icon while the cooldown is below zero.
 */
using UnityEngine;

public class FirePitHUD : MonoBehaviour
{
    public Texture displayButton;
    public static bool playNotification;

    public AudioClip notify;
    public AudioSource notificationSounds;

    void Start()
    {
        playNotification = true;
        notificationSounds = GetComponent<AudioSource>();
    }

    void Update()
    {
        transform.localPosition = new Vector2(0, Mathf.Lerp(-1.5f, 0, (SummonFirePitController.coolDownTimer/SummonFirePitController.maxCoolDownTimer)));

        if (playNotification == true && SummonFirePitController.coolDownTimer <= 0)
        {
            notificationSounds.PlayOneShot(notify, 0.5f);
            playNotification = false;
        }
    }

    void OnGUI()
    {
        if(SummonFirePitController.coolDownTimer < 0)
        {
            GUI.DrawTexture(new Rect(675f, 680f, 40, 40), displayButton);
        }
    }
}
