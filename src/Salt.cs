/*
 * Chooses the next animation for one animator state of a cat scene. When a state carrying this
 * behaviour is entered, its state field selects a list of follow-up states with integer weights,
 * both lists go to Util.PickTransition, and the returned number is written to the Animator integer
 * parameter nextAnimation. Each animator state has its own behaviour instance, so the behaviour
 * graph comes from the Inspector value of state together with the table in OnStateEnter. Idle
 * blinking can branch into a wiping loop or a bow sequence, and both lead back to
 * BLINK_MOUTH_CLOSED.
 */
using UnityEngine;
using System.Collections.Generic;

public class Salt : StateMachineBehaviour {
    /// <summary>
    /// The integer values are exactly what reach nextAnimation, so renumbering a member changes
    /// which value the Animator receives for it.
    /// </summary>
    public enum AState {
        BLINK = 0,
        BLINK_MOUTH_CLOSED = 1,
        TAIL = 2,

        START_WIPE = 3,
        WIPE_RIGHT = 4,
        WIPE_MIDDLE = 5,
        WIPE_LEFT = 6,
        GO_BACK = 7,

        BEFORE_BOW = 8,
        BOW_ADJUST = 9,
        AFTER_BOW = 10
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // The two lists are parallel: every Add to candidates is paired with an Add to
        // relativeLikelihoodScore, so the weight at index i belongs to the candidate at index i.
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {
        // From BLINK the weights are 10, 3, 2 and 1, a total of 16, so staying in BLINK carries 10
        // of 16 and BEFORE_BOW only 1.
        case AState.BLINK: 
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(10);

            candidates.Add((int)AState.BLINK_MOUTH_CLOSED);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.TAIL);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.BEFORE_BOW);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.BLINK_MOUTH_CLOSED:
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.BLINK_MOUTH_CLOSED);
            relativeLikelihoodScore.Add(10);

            candidates.Add((int)AState.TAIL);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.BEFORE_BOW);
            relativeLikelihoodScore.Add(1);

            // BLINK_MOUTH_CLOSED is the only state that offers START_WIPE, so every wipe sequence
            // begins here.
            candidates.Add((int)AState.START_WIPE);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.TAIL:
            candidates.Add((int)AState.TAIL);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.BLINK_MOUTH_CLOSED);
            relativeLikelihoodScore.Add(2);

            break;

        // A single candidate forces the next step, so START_WIPE always chains into WIPE_RIGHT.
        case AState.START_WIPE:
            candidates.Add((int) AState.WIPE_RIGHT);
            relativeLikelihoodScore.Add(1);
            break;

        // Within the wipe loop only WIPE_RIGHT offers GO_BACK, so a cat in WIPE_LEFT must pass
        // through WIPE_MIDDLE and WIPE_RIGHT before it can leave.
        case AState.WIPE_RIGHT:
            candidates.Add((int) AState.WIPE_RIGHT);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.WIPE_MIDDLE);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.GO_BACK);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.WIPE_MIDDLE:
            candidates.Add((int) AState.WIPE_RIGHT);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.WIPE_MIDDLE);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.WIPE_LEFT);
            relativeLikelihoodScore.Add(2);
            break;

        case AState.WIPE_LEFT:
            candidates.Add((int) AState.WIPE_MIDDLE);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.WIPE_LEFT);
            relativeLikelihoodScore.Add(2);
            break;

        case AState.GO_BACK:
            candidates.Add((int) AState.BLINK_MOUTH_CLOSED);
            relativeLikelihoodScore.Add(1);
            break;

        // The bow runs BEFORE_BOW, then BOW_ADJUST repeated at even weight against AFTER_BOW, and
        // AFTER_BOW returns to BLINK_MOUTH_CLOSED.
        case AState.BEFORE_BOW:
            candidates.Add((int) AState.BOW_ADJUST);
            relativeLikelihoodScore.Add(1);
            break;
        case AState.BOW_ADJUST:
            candidates.Add((int) AState.BOW_ADJUST);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.AFTER_BOW);
            relativeLikelihoodScore.Add(1);
            break;
        case AState.AFTER_BOW:
            candidates.Add((int) AState.BLINK_MOUTH_CLOSED);
            relativeLikelihoodScore.Add(1);
            break;
        }

        // The parameter is written on every entry, including when a state is re-entered by picking
        // itself.
        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
