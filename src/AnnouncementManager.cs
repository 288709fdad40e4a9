/*
 * Shows a yellow on-screen notice while other code sets the static powerAnnouncement to 1, and
 * resets it to 0 when the scene starts.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AnnouncementManager : MonoBehaviour
{
    /// <summary>
    /// 
    /// 0 = nothing to announce
    /// 1 = power unlocked announcement
    /// </summary>
    /// 
    public static int powerAnnouncement;
    private float announceXPos;
    private float announceYPos;

    GUIStyle guiStyle = new GUIStyle();

    void Start()
    {
        announceXPos = 160f;
        announceYPos = 640f;

        powerAnnouncement = 0;
    }
    void Update()
    {
        
    }

    private void OnGUI()
    {
        guiStyle.fontSize = 20;
        guiStyle.normal.textColor = Color.yellow;
        // OnGUI can run several times per frame, so the style and font are set again on every
        // call.
        guiStyle.font = (Font)Resources.Load("Fonts/LCD_Solid");

        // power unlocked
        if(powerAnnouncement == 1)
        {
            GUI.Label(new Rect(announceXPos, announceYPos, Screen.width, Screen.height), "Power Unlocked! Press P For More Info.", guiStyle);
        }
        
    }

}
