/*
 * Sets the static displayGameOver flag when the animator leaves this state; nothing here clears
 * it.
 */
using UnityEngine;

public class GameOver : StateMachineBehaviour
{
    //the display for if the game is over or not
    public static bool displayGameOver = false;

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        displayGameOver = true;
    }
}
