/*
 * Sets the player's Animator through one integer parameter, playerAniState, from input and from
 * deadly collisions. The tens digit of state keeps the last direction pressed and the units digit
 * the action; each frame one branch of Update rewrites it. A trigger with a hazard tag sets Dead,
 * after which 99 is sent once and input is ignored.
 */
using UnityEngine;

public class playerAni : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it and the last Start to run decides which Animator it
	/// holds.
	/// </summary>
	public static Animator anim;
	private int state;
	private bool Dead;
	private bool doOnce;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		state = 10;
		Dead = false;
		doOnce = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Dead) {
			if (doOnce) {
				state = 99;
				anim.SetInteger ("playerAniState", state);
				doOnce = false;
			}
		}
		//Change item to use
		else if(Input.GetButtonDown("SpikePits") || Input.GetButtonDown("Teleport") || Input.GetButtonDown("FirePit") || Input.GetButtonDown("Storm") || Input.GetButtonDown("Shield")){
			// Even states add 2 and odd ones add 1, so idle 10 becomes 12 and moving 21 becomes
			// 22. The next frame without input drops the units digit back to 0.
			if (state % 2 == 0) {
				state = state + 2;
			} else if (state % 2 == 1) {
				state = state + 1;
			}
			anim.SetInteger ("playerAniState", state);
		}
		//Player is trying to move
		else if(Input.GetKey(KeyCode.RightArrow) ||Input.GetAxis("DPad_Horizontal_PS4") > 0){
			// Keys are checked in the order right, left, up, down; on the vertical D-pad axis a
			// negative value counts as up.
			state = 21;
			anim.SetInteger ("playerAniState", state);
		}
		else if(Input.GetKey(KeyCode.LeftArrow) ||Input.GetAxis("DPad_Horizontal_PS4") < 0){
			state = 41;
			anim.SetInteger ("playerAniState", state);
		}
		else if(Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("DPad_Vertical_PS4") < 0){
			state = 31;
			anim.SetInteger ("playerAniState", state);
		}
		else if(Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("DPad_Vertical_PS4") > 0){
			state = 11;
			anim.SetInteger ("playerAniState", state);
		}
		//Player stop moving
		else if (Input.GetKeyUp (KeyCode.RightArrow)|| Input.GetAxis("DPad_Horizontal_PS4") > 0 || Input.GetKeyUp (KeyCode.LeftArrow) || Input.GetAxis("DPad_Horizontal_PS4") < 0 ||Input.GetKeyUp (KeyCode.UpArrow) || Input.GetAxis("DPad_Vertical_PS4") < 0 || Input.GetKeyUp (KeyCode.DownArrow) || Input.GetAxis("DPad_Vertical_PS4") > 0)
		{
			// In effect reached only on a key release, since the axis tests already matched above;
			// for example 21 becomes 20.
			state = state - 1;
			anim.SetInteger ("playerAniState", state);
		}
		//Player is not moving: idle, facing the last direction (10 when there is none)
		else {
			state = state - state % 10;
			anim.SetInteger ("playerAniState", state);
		}
	}
	//Player dead
	void OnTriggerEnter2D(Collider2D other)
	{
		// Any of these tags kills the player; other triggers are ignored, and nothing here clears
		// Dead.
		if (other.tag == "Enemy1" || other.tag == "Enemy2" || other.tag == "Enemy3" || other.tag == "Fireball" || other.tag == "Spike Pit" || other.tag == "Fire Pit" || other.tag == "Storm" || other.tag == "Toxin") {
			Dead = true;
		}
	}
}
