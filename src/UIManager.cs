/*
 * Runs the pause menu, the level help panels and the game-over screen, and holds Time.timeScale at
 * 0 while any of them is up. Start finds each panel by tag and hides all but the intro through the
 * single helpObjects slot, which HideHelp and ShowHelp act on. Each frame Update either handles
 * the game-over screen and restart or calls DoPause. There the Pause button first calls
 * ValidateScore to pick the panel for ScoreManager.currentLevel, then toggles time. Once level 5
 * is validated, Next and Back page through the panels.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
public class UIManager : MonoBehaviour {
	/// <summary>
	/// Every object tagged Pause, switched on and off together by showPaused and hidePaused.
	/// </summary>
	private GameObject[] pauseObjects;

	/// <summary>
	/// Current help panel: HideHelp and ShowHelp act only on what is assigned here, so callers
	/// reassign it before each call.
	/// </summary>
	private GameObject helpObjects;
	private GameObject helpIntro;
	private GameObject helpSpike;
	private GameObject helpTeleport;
	private GameObject helpFirePit;
	private GameObject helpStorm;
	private GameObject helpShield;
	private GameObject gameOver;
	/// <summary>
	/// Help page index for Next and Back. It stays 0, where both buttons do nothing, until
	/// ValidateScore sets it to 6 at level 5.
	/// </summary>
	private int page;
	private bool checkScore;
	public static bool paused;
	public StormController stopStorm;
	public static float universalTime;
	// Use this for initialization
	void Start () {
		// The scene opens frozen with the intro panel showing, since helpIntro is assigned last
		// and is not hidden here.
		Time.timeScale = 0;
		universalTime = 1f;
		pauseObjects = GameObject.FindGameObjectsWithTag ("Pause");
		hidePaused ();

		gameOver = GameObject.FindGameObjectWithTag ("Game Over");
		helpObjects = gameOver;
		HideHelp ();

		helpShield = GameObject.FindGameObjectWithTag ("Help Shield");
		helpObjects = helpShield;
		HideHelp ();

		helpStorm = GameObject.FindGameObjectWithTag ("Help Storm");
		helpObjects = helpStorm;
		HideHelp ();
		helpFirePit = GameObject.FindGameObjectWithTag ("Help Fire Pit");
		helpObjects = helpFirePit;
		HideHelp ();

		helpTeleport = GameObject.FindGameObjectWithTag ("Help Teleport");
		helpObjects = helpTeleport;
		HideHelp ();

		helpSpike = GameObject.FindGameObjectWithTag ("Help Spike");
		helpObjects = helpSpike;
		HideHelp ();

		helpIntro = GameObject.FindGameObjectWithTag ("Help Intro");
		helpObjects = helpIntro;

		checkScore = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKey("escape")){
			Application.Quit();
		}
		DoGetInputs ();

		if (!GameOver.displayGameOver) {
			DoPause ();
		} else if (GameOver.displayGameOver) {
			// This branch repeats every frame, keeping time frozen and the game-over panel up
			// until Restart.
			helpObjects = gameOver;
			Time.timeScale = 0;
			ShowHelp ();
			if (Input.GetButtonDown ("Restart")) {
				// These flags are static and outlive the scene load, so they are cleared before
				// reloading or the new scene would open straight into this branch.
				StormController.stormActive = false;
				stopStorm.DoStormChildList ();
				GameOver.displayGameOver = false;
				DoDeathAni.gameOver = false;
				SceneManager.LoadScene ("mad1");
			}
		}
	}
	public void DoPause() {
		//Paused
		if (Input.GetButtonDown ("Pause")) {
			// Before level 5 is validated, each pause reselects the panel for the current level.
			if (checkScore) {
				ValidateScore ();
			}
			// Running is 1 or, from level 7, the faster universalTime; 0 is paused.
			if (Time.timeScale >= 1) {
				Time.timeScale = 0;
				if(AnnouncementManager.powerAnnouncement != 0)
					AnnouncementManager.powerAnnouncement = 2;
				showPaused ();
				ShowHelp ();
				paused = true;
			} else if (Time.timeScale == 0) {
				Time.timeScale = universalTime;
				hidePaused ();
				HideHelp ();
				paused = false;
			}
		}
		// Paging works only while frozen and after level 5 has cleared checkScore. Example: at
		// page 6, Back shows the storm panel and sets page to 5; Next then shows the shield panel
		// and returns it to 6.
		if (Time.timeScale == 0 && !checkScore) {
			if (Input.GetButtonDown ("Next")) {
				switch (page) {
				case 0: 
					break;
				case 1:
					HideHelp ();
					helpObjects = helpSpike;
					ShowHelp ();
					page++;
					break;
				case 2:
					HideHelp ();
					helpObjects = helpTeleport;
					ShowHelp ();
					page++;
					break;
				case 3:
					HideHelp ();
					helpObjects = helpFirePit;
					ShowHelp ();
					page++;
					break;
				case 4:
					HideHelp ();
					helpObjects = helpStorm;
					ShowHelp ();
					page++;
					break;
				case 5:
					HideHelp ();
					helpObjects = helpShield;
					ShowHelp ();
					page++;
					break;
				default: 
					break;
				}
			}
				// Back from page 2 shows the intro and stops at page 1, where Back does nothing
				// more.
				if (Input.GetButtonDown ("Back")) {
				switch (page) {
				case 0:
					break;
				case 1:
					break;
				case 2:
					HideHelp ();
					helpObjects = helpIntro;
					ShowHelp ();
					page--;
					break;
				case 3:
					HideHelp ();
					helpObjects = helpSpike;
					ShowHelp ();
					page--;
					break;
				case 4:
					HideHelp ();
					helpObjects = helpTeleport;
					ShowHelp ();
					page--;
					break;
				case 5:
					HideHelp ();
					helpObjects = helpFirePit;
					ShowHelp ();
					page--;
					break;
				case 6:
					HideHelp ();
					helpObjects = helpStorm;
					ShowHelp ();
					page--;
					break;
				default:
					break;
				}
			}
		}
	}
	//To show the Pause UI
	public void showPaused() {
		foreach (GameObject g in pauseObjects) {
			g.SetActive (true);
		}
	}
	//To hide the Pause UI
	public void hidePaused() {
		foreach (GameObject g in pauseObjects) {
			g.SetActive (false);
		}
	}

	public void HideHelp() {
		helpObjects.SetActive (false);
	}

	public void ShowHelp() {
		helpObjects.SetActive (true);
	}

	public void ValidateScore() {
		// At level 1 the spike panel appears only once powerAnnouncement is positive; otherwise
		// the last branch falls back to the intro.
		if (ScoreManager.currentLevel == 1 && AnnouncementManager.powerAnnouncement > 0) {
			helpObjects = helpSpike;
		} else if (ScoreManager.currentLevel == 2) {
			helpObjects = helpTeleport;
		} else if (ScoreManager.currentLevel == 3) {
			helpObjects = helpFirePit;
		} else if (ScoreManager.currentLevel == 4) {
			helpObjects = helpStorm;
		} else if (ScoreManager.currentLevel == 5) {
			// Level 5 ends level tracking: it shows the shield panel, unlocks paging from page 6,
			// shows the pause UI and turns off the GrayOut object.
			helpObjects = helpShield;
			checkScore = false;
			page = 6;
			showPaused ();
			GameObject.FindGameObjectWithTag ("GrayOut").SetActive (false);
		} else {
			helpObjects = helpIntro;
		}
	}

	public void DoGetInputs(){
	}
}
