/*
 * Selects the next animation for this cat scene on each animator state entry. It maps the state
 * field to weighted candidates, asks Util.PickTransition for one, and sets the Animator integer
 * nextAnimation to it. The blinking, tail and yawn states can drift into LAY, which ends in SLEEP.
 */
using UnityEngine;
using System.Collections.Generic;


public class StormPaperbag : StateMachineBehaviour {
    public enum AState {
        BLINK = 0,
        TAIL = 1,
        YAWN = 2,
        LAY = 3,
        SLEEP = 4
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {

        // From BLINK the weights 5, 3, 2 and 1 total 11, giving LAY 1 of 11.
        case AState.BLINK: 
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(5);

            candidates.Add((int)AState.TAIL);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.YAWN);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.LAY);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.TAIL: 
            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(4);

            candidates.Add((int) AState.TAIL);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.YAWN);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.YAWN:
            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int) AState.LAY);
            relativeLikelihoodScore.Add(1);
            break;

        // LAY has SLEEP as its only candidate, and SLEEP offers only itself, so once the cat lies
        // down, SLEEP is the only candidate from then on.
        case AState.LAY:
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
