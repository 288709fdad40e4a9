/*
 * Turns kills into points and drives level progression. Other code adds to the static scoreCache
 * and multiplier and sets multiplierTimer. Each frame, Update counts that timer down, and when it
 * runs out DoScoreMultiplier banks the cache times the combined multiplier into score. Leveling
 * runs first every frame: it maps score to currentLevel and lvlBonus, and on first entry to a
 * level it unlocks a power and assigns new EnemyManager wave values. OnGUI draws the score panel
 * and a rising label for the last banked amount.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
    /// <summary>
    /// Running total. Here only DoScoreMultiplier adds to it, so it never falls and the level never
    /// drops back.
    /// </summary>
    public static int score;
    /// <summary>
    /// Points gathered during the current multi-kill, waiting to be multiplied; cleared when
    /// banked.
    /// </summary>
    public static int scoreCache;
    public static int multiplier;
    int partialScore;
	/// <summary>
	/// Seconds left before the pending multi-kill is banked; set elsewhere and counted down in
	/// Update.
	/// </summary>
	public static float multiplierTimer;
    bool multiplierSwitch;
    /// <summary>
    /// Seconds since the last bank; starting above 1.2 keeps the floating label hidden until the
    /// first bank.
    /// </summary>
    float cacheFloatTimer;
    float cacheYPos;
    /// <summary>
    /// Largest single banked amount so far, shown as the largest multi-kill.
    /// </summary>
    int killStreak;
    /// <summary>
    /// Added to multiplier when banking; it stays zero on levels 1 and 2, then Leveling sets it.
    /// </summary>
    int lvlBonus;

    public static int currentLevel;
    /// <summary>
    /// One flag per level, so that level's unlock and wave change happen only on the first frame
    /// the score reaches it.
    /// </summary>
    bool lvl2TimerReset;
    bool lvl3TimerReset;
    bool lvl4TimerReset;
    bool lvl5TimerReset;
    bool lvl6TimerReset;
    bool lvl7TimerReset;
    bool lvl8TimerReset;
    bool lvl9TimerReset;
    bool lvl10TimerReset;

    GUIStyle guiStyle = new GUIStyle(); //create a new variable

	// Use this for initialization
	void Start () {
        score = 0;
        scoreCache = 0;
        multiplier = 0;
        partialScore = 0;
		multiplierTimer = 0;
        multiplierSwitch = false;
        cacheFloatTimer = 3.01f;
        cacheYPos = 125f;
        killStreak = 0;
        lvlBonus = 0;
        

        //stuff for level counting
        currentLevel = 1;
        lvl2TimerReset = true;
        lvl3TimerReset = true;
        lvl4TimerReset = true;
        lvl5TimerReset = true;
        lvl6TimerReset = true;
        lvl7TimerReset = true;
        lvl8TimerReset = true;
        lvl9TimerReset = true;
        lvl10TimerReset = true;
	}
	
	// Update is called once per frame
	void Update () {
        Leveling();
		// Only a positive timer counts down, so the bank triggers on the one frame it crosses
		// zero, not on every frame while it stays at or below zero.
		if(multiplierTimer > 0) {
			multiplierTimer -= Time.deltaTime;
			
			if(multiplierTimer <= 0) {
                multiplierSwitch = true;
			}
		} 
        
        if (multiplierSwitch) {
            DoScoreMultiplier();
        }
	}

    void OnGUI() {
        
        guiStyle.fontSize = 20; //change the font size
        guiStyle.normal.textColor = Color.green; //change the font color
        guiStyle.font = (Font)Resources.Load("Fonts/LCD_Solid");

        GUI.Label(new Rect(1285,15,Screen.width,Screen.height),string.Format("Score:", score), guiStyle); //create the label
        GUI.Label(new Rect(1285,35,Screen.width,Screen.height),score.ToString(), guiStyle); //create the label
        GUI.Label(new Rect(1285,65,Screen.width,Screen.height),string.Format("Multi-Kill:"), guiStyle); //create the label
        GUI.Label(new Rect(1285,85,Screen.width,Screen.height),scoreCache.ToString(), guiStyle); //create the label
        GUI.Label(new Rect(1285,105,Screen.width,Screen.height),string.Format("x{0}+{1}", multiplier, lvlBonus), guiStyle); //create the label
        GUI.Label(new Rect(1285, 165,Screen.width,Screen.height),string.Format("Largest\r\nMulti-Kill:"), guiStyle); //create the label
        GUI.Label(new Rect(1285, 210, Screen.width, Screen.height), killStreak.ToString(), guiStyle); //create the label
        GUI.Label(new Rect(1285, 255, Screen.width, Screen.height), string.Format("Level: " + currentLevel), guiStyle); //create the label


        // OnGUI can run more than once per frame, so this timer and the label height advance on
        // the repaint alone. For 1.2 s after a bank, the amount drifts up from y 125 one pixel per
        // frame; after that the position resets.
        bool repaint = Event.current.type == EventType.Repaint;
        if (repaint) cacheFloatTimer += Time.deltaTime;
        if(cacheFloatTimer <= 1.2) {
            if (repaint) cacheYPos--;
            GUI.Label(new Rect(1285,cacheYPos,Screen.width,Screen.height),partialScore.ToString(), guiStyle); //create the label
        } else {
            cacheYPos = 125f;
        }
    }

	/// <summary>
	/// Banks the pending multi-kill. Example: scoreCache 300, multiplier 3 and lvlBonus 2 give
	/// partialScore 1500, which is added to score and becomes the new record if above killStreak.
	/// Resetting cacheFloatTimer starts the floating label.
	/// </summary>
	public void DoScoreMultiplier () {
        partialScore = scoreCache * (multiplier + lvlBonus);
        cacheFloatTimer = 0f;
		multiplier = 0;
		scoreCache = 0;
		score += partialScore;

        if(partialScore > killStreak) {
            killStreak = partialScore;
        }

        multiplierSwitch = false;
	}

    public void Leveling() {
        // Every frame the current score is checked against each level's lower edge in turn, so the
        // highest level reached wins, and a bank that jumps past a level still runs its unlock
        // once. Below 800 nothing is set, so the level stays 1. Example: score 6000 gives level 4
        // with lvlBonus 3, and teleport, fire pit and storm unlock once each.
        if (score >= 800) {
            currentLevel = 2;
            if (lvl2TimerReset) {
                //teleport gets available
                PlayerController.teleportCoolDown = 0;
                AnnouncementManager.powerAnnouncement = 1;
                EnemyManager.enemy1Wave = 10F;
                lvl2TimerReset = false;
            }
        }
        if (score >= 2500) {
            currentLevel = 3;
            lvlBonus = 2;
            if (lvl3TimerReset) {
                //fire pit gets available
                SummonFirePitController.coolDownTimer = 0;
                AnnouncementManager.powerAnnouncement = 1;
                EnemyManager.enemy1Wave = 15F;
                EnemyManager.enemy3Wave = 12F;
                lvl3TimerReset = false;
            }
        }
        if (score >= 5000) {
            currentLevel = 4;
            lvlBonus = 3;
            if (lvl4TimerReset) {
                //storm gets available
			    StormController.coolDownTimer = 0;
                AnnouncementManager.powerAnnouncement = 1;
                EnemyManager.enemy1Wave = 15F;
                EnemyManager.enemy3Wave = 20F;
                EnemyManager.enemy2Wave = 25F;
                lvl4TimerReset = false;
            }
        }
        if (score >= 10000) {
            currentLevel = 5;
            lvlBonus = 3;
            if (lvl5TimerReset) {
                //shield is available
                ShieldController.coolDownTimer = 0;
                AnnouncementManager.powerAnnouncement = 1;
                EnemyManager.enemy1Wave = 12F;
                EnemyManager.enemy3Wave = 15F;
                EnemyManager.enemy2Wave = 20F;
                lvl5TimerReset = false; 
            }
        }
        if (score >= 30000) {
            currentLevel = 6;
            lvlBonus = 4;
            if (lvl6TimerReset) {
                EnemyManager.enemy1Wave = 9F;
                EnemyManager.enemy3Wave = 10F;
                EnemyManager.enemy2Wave = 15F;
                lvl6TimerReset = false;
            }
        }
        if (score >= 60000) {
            currentLevel = 7;
            lvlBonus = 4;
            // From level 7 on, universalTime is assigned on every frame, outside the one-shot block.
            UIManager.universalTime = 1.1F;
            if (lvl7TimerReset) {
                EnemyManager.enemy1Wave = 8F;
                EnemyManager.enemy3Wave = 9F;
                EnemyManager.enemy2Wave = 14F;
                lvl7TimerReset = false;
            }
        }
        if (score >= 120000) {
            currentLevel = 8;
            lvlBonus = 5;
            UIManager.universalTime = 1.2F;
            if (lvl8TimerReset) {
                EnemyManager.enemy1Wave = 7F;
                EnemyManager.enemy3Wave = 8F;
                EnemyManager.enemy2Wave = 13F;
                lvl8TimerReset = false;
            }
        }
        if (score >= 240000) {
            currentLevel = 9;
            lvlBonus = 6;
            UIManager.universalTime = 1.4F;
            if (lvl9TimerReset) {
                EnemyManager.enemy1Wave = 6F;
                EnemyManager.enemy3Wave = 7F;
                EnemyManager.enemy2Wave = 12F;
                lvl9TimerReset = false;
            }
        }
        if (score >= 480000) {
            currentLevel = 10;
            lvlBonus = 7;
            UIManager.universalTime = 1.6F;
            if (lvl10TimerReset) {
                EnemyManager.enemy1Wave = 5F;
                EnemyManager.enemy3Wave = 8F;
                EnemyManager.enemy2Wave = 11F;
                lvl10TimerReset = false;
            }
        }
    }

}
