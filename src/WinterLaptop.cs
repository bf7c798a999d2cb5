/*
 * Selects the next animation for this cat scene on entry to each animator state. It maps the state
 * field to weighted follow-up states, hands them to Util.PickTransition and stores the pick in the
 * Animator integer nextAnimation. All four states loop among themselves with no terminal state,
 * and WATCHING is offered only from itself and TYPING.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinterLaptop : StateMachineBehaviour
{
    public enum AState
    {
        WATCHING = 0,
        TYPING = 1,
        BLINKING = 2,
        MOVING_TAIL = 3
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        List<int> candidates = new List<int>();
        List<int> relativeLikelihoodScore = new List<int>();

        switch (state)
        {
            case AState.WATCHING:

                candidates.Add((int)AState.WATCHING);
                relativeLikelihoodScore.Add(1);

                candidates.Add((int)AState.TYPING);
                relativeLikelihoodScore.Add(1);

                break;

            // From TYPING the weights 10, 5, 1 and 3 total 19, so typing continues at 10 of 19.
            case AState.TYPING:

                candidates.Add((int)AState.TYPING);
                relativeLikelihoodScore.Add(10);

                candidates.Add((int)AState.BLINKING);
                relativeLikelihoodScore.Add(5);

                candidates.Add((int)AState.MOVING_TAIL);
                relativeLikelihoodScore.Add(1);

                candidates.Add((int)AState.WATCHING);
                relativeLikelihoodScore.Add(3);

                break;

            case AState.BLINKING:

                candidates.Add((int)AState.BLINKING);
                relativeLikelihoodScore.Add(2);

                candidates.Add((int)AState.TYPING);
                relativeLikelihoodScore.Add(1);

                candidates.Add((int)AState.MOVING_TAIL);
                relativeLikelihoodScore.Add(1);
                break;

            // MOVING_TAIL never repeats; it goes back to BLINKING or TYPING at even weight.
            case AState.MOVING_TAIL:
                candidates.Add((int)AState.BLINKING);
                relativeLikelihoodScore.Add(1);

                candidates.Add((int)AState.TYPING);
                relativeLikelihoodScore.Add(1);
                break;
        }

        int nextTransition = Util.PickTransition(candidates, relativeLikelihoodScore);
        animator.SetInteger("nextAnimation", nextTransition);
    }
}
