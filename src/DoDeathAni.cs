/*
 * When the animator enters this state, it flags game over, slows time to one fifth of normal speed
 * and starts the player's death animation.
 */
using UnityEngine;

public class DoDeathAni : StateMachineBehaviour
{
    public static bool gameOver = false;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        gameOver = true;

        Time.timeScale = 0.2f;

        playerAni.anim.SetInteger("playerAniState", 100); //do death animation
    }
}
