/*
 * On entry to each animator state, turns the state field into weighted candidates, lets
 * Util.PickTransition choose one, and stores it in the Animator integer nextAnimation. The cat
 * stares at a mouse and tries to catch it. It then either gets up to stare again or goes to sleep
 * for good.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinterMouse : StateMachineBehaviour
{
    public enum AState
    {
        STARING_AT_MOUSE = 0,
        TRYING_TO_CATCH = 1,
        GETTING_UP = 2,
        GOING_TO_SLEEP = 3
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        List<int> candidates = new List<int>();
        List<int> relativeLikelihoodScore = new List<int>();

        switch (state)
        {
            case AState.STARING_AT_MOUSE:
                candidates.Add((int)AState.TRYING_TO_CATCH);
                relativeLikelihoodScore.Add(1);

                candidates.Add((int)AState.STARING_AT_MOUSE);
                relativeLikelihoodScore.Add(7);

                break;

            // After a catch attempt, GETTING_UP outweighs GOING_TO_SLEEP 8 to 1. GOING_TO_SLEEP
            // then lists only itself.
            case AState.TRYING_TO_CATCH:
                candidates.Add((int)AState.GETTING_UP);
                relativeLikelihoodScore.Add(8);

                candidates.Add((int)AState.GOING_TO_SLEEP);
                relativeLikelihoodScore.Add(1);
                break;

            case AState.GETTING_UP:
                candidates.Add((int)AState.STARING_AT_MOUSE);
                relativeLikelihoodScore.Add(1);

                break;

            case AState.GOING_TO_SLEEP:
                candidates.Add((int)AState.GOING_TO_SLEEP);
                relativeLikelihoodScore.Add(1);
                break;
        }

        int nextTransition = Util.PickTransition(candidates, relativeLikelihoodScore);
        animator.SetInteger("nextAnimation", nextTransition);
    }
}
