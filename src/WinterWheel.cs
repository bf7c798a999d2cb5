/*
 * Chooses the next animation for this cat's wheel scene whenever an animator state with this
 * behaviour is entered. It builds weighted candidates from the state field, passes them to
 * Util.PickTransition and writes the pick to the Animator integer nextAnimation. The cat walks,
 * runs and spins, then dozes. From there it either gets back up to WALKING or rolls over into
 * ROLL_SLEEP, which lists only itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinterWheel : StateMachineBehaviour {
    public enum AState {
        WALKING = 0,
        START_RUNNING = 1,
        RUNNING = 2,
        SPINNING = 3,
        FALLING_ASLEEP = 4,
        ROLL_OVER = 5,
        ROLL_SLEEP = 6, 
        GET_BACK_UP = 7
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {
        case AState.WALKING: 
            candidates.Add((int) AState.WALKING);
            relativeLikelihoodScore.Add(4);

            candidates.Add((int) AState.START_RUNNING);
            relativeLikelihoodScore.Add(1);

            break;

        // START_RUNNING is the only way from WALKING to RUNNING, and it always leads there.
        case AState.START_RUNNING: 
            candidates.Add((int) AState.RUNNING);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.RUNNING:
            candidates.Add((int)AState.WALKING);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.RUNNING);
            relativeLikelihoodScore.Add(6);

            candidates.Add((int)AState.SPINNING);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.SPINNING:
            candidates.Add((int) AState.FALLING_ASLEEP);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.GET_BACK_UP);
            relativeLikelihoodScore.Add(1);

            break;

        // FALLING_ASLEEP's weights 5, 2 and 1 total 8: it dozes on, rolls over at 2 of 8, or wakes
        // through GET_BACK_UP at 1 of 8.
        case AState.FALLING_ASLEEP:
            candidates.Add((int) AState.FALLING_ASLEEP);
            relativeLikelihoodScore.Add(5);

            candidates.Add((int) AState.ROLL_OVER);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.GET_BACK_UP);
            relativeLikelihoodScore.Add(1);

            break;
        // ROLL_OVER leads only to ROLL_SLEEP, which lists only itself.
        case AState.ROLL_OVER:
            candidates.Add((int) AState.ROLL_SLEEP);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.ROLL_SLEEP:
            candidates.Add((int) AState.ROLL_SLEEP);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.GET_BACK_UP:
            candidates.Add((int) AState.WALKING);
            relativeLikelihoodScore.Add(1);

            break;
        }

        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
