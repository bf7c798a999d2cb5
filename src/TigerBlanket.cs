/*
 * Sets the next animation for this cat scene on each animator state entry. It turns the state
 * field into weighted candidates, hands them to Util.PickTransition and stores the result in the
 * Animator integer nextAnimation. BLINK, ROLL, LICK and YAWN circulate among themselves, while
 * TAIL leads straight to a SLEEP that lists only itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class TigerBlanket : StateMachineBehaviour {
    public enum AState {
        BLINK = 0,
        ROLL = 1,
        LICK = 2,
        YAWN = 3,
        TAIL = 4,
        SLEEP = 5
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {
        // From BLINK the weights 4, 2, 10, 2 and 1 total 19; ROLL dominates at 10, and TAIL, the
        // only route to sleep, has 1.
        case AState.BLINK: 
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(4);

            candidates.Add((int)AState.YAWN);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.ROLL);
            relativeLikelihoodScore.Add(10);

            candidates.Add((int)AState.LICK);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.TAIL);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.ROLL: 
            candidates.Add((int) AState.ROLL);
            relativeLikelihoodScore.Add(10);

            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(4);

            candidates.Add((int) AState.YAWN);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int) AState.LICK);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.LICK:
            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.ROLL);
            relativeLikelihoodScore.Add(2);


            break;
        // YAWN always hands on to LICK.
        case AState.YAWN: 
            candidates.Add((int) AState.LICK);
            relativeLikelihoodScore.Add(1);

            break;

        // TAIL has SLEEP as its only candidate, and SLEEP lists only itself.
        case AState.TAIL:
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
