/*
 * Picks this cat's next animation each time an animator state with this behaviour is entered. It
 * builds a weighted candidate list for the state field, passes it to Util.PickTransition, and
 * writes the result to the Animator integer nextAnimation. The active states BLINK, LICK and JUMP
 * mix freely and can start a tapping sequence or a LEAP. LEAP leads through NIBBLE and LAY toward
 * KICK and FALL_ASLEEP, which ends in SLEEP.
 */
using UnityEngine;
using System.Collections.Generic;

public class TigerYarn : StateMachineBehaviour {
    public enum AState {
        BLINK = 0,
        LICK = 1,
        JUMP = 2,
        BEGIN_TAP = 3,
        TAP = 4,
        LEAP = 5,
        NIBBLE = 6,
        LAY = 7,
        KICK = 8,
        FALL_ASLEEP = 9,
        SLEEP = 10
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {
        // From BLINK the weights 5, 2, 3, 1 and 1 total 12, so LEAP, which starts the path to
        // sleep, has 1 of 12.
        case AState.BLINK: 
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(5);

            candidates.Add((int)AState.LICK);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.JUMP);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.BEGIN_TAP);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.LEAP);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.LICK: 
            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(4);

            candidates.Add((int) AState.LICK);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.JUMP);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.BEGIN_TAP);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.LEAP);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.JUMP:
            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(4);

            candidates.Add((int) AState.LICK);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.JUMP);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.BEGIN_TAP);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.LEAP);
            relativeLikelihoodScore.Add(1);
            break;

        // BEGIN_TAP always leads to TAP. TAP then either repeats, returns to BLINK with weight 5
        // of 7, or goes to LEAP.
        case AState.BEGIN_TAP:
            candidates.Add((int) AState.TAP);
            relativeLikelihoodScore.Add(1);

            break;
        case AState.TAP: 
            candidates.Add((int) AState.TAP);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(5);

            candidates.Add((int)AState.LEAP);
            relativeLikelihoodScore.Add(1);

            break;

        // Once LEAP is entered, no later case offers BLINK, LICK, JUMP or the tapping states
        // again.
        case AState.LEAP:
            candidates.Add((int) AState.NIBBLE);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.LAY);
            relativeLikelihoodScore.Add(1);

            break;
        case AState.NIBBLE: 
            candidates.Add((int) AState.NIBBLE);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.LAY);
            relativeLikelihoodScore.Add(1);

            break;

        // LAY never repeats; by weight it goes to KICK 3 times for every 1 to FALL_ASLEEP.
        case AState.LAY:
            candidates.Add((int) AState.KICK);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int) AState.FALL_ASLEEP);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.KICK:
            candidates.Add((int) AState.KICK);
            relativeLikelihoodScore.Add(4);

            candidates.Add((int) AState.FALL_ASLEEP);
            relativeLikelihoodScore.Add(1);
            break;

        // FALL_ASLEEP has SLEEP as its only candidate, and SLEEP lists only itself.
        case AState.FALL_ASLEEP: 
            candidates.Add((int) AState.SLEEP);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.SLEEP: 
            candidates.Add((int) AState.SLEEP);
            relativeLikelihoodScore.Add(1);

            break;
        }

        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
