/*
 * Picks the next animation for this cat scene when an animator state with this behaviour is
 * entered. The state field selects weighted candidates, Util.PickTransition chooses one, and the
 * result goes to the Animator integer nextAnimation. The states form three levels linked by
 * climbing: floor states around STARE, a middle level around STAND_STARE, and a top level around
 * UP_STARE. Every level offers a way back, so there is no terminal state.
 */
using UnityEngine;
using System.Collections.Generic;

public class TigerAquarium : StateMachineBehaviour {
    public enum AState {
        STARE = 0,
        BLINK = 1,
        LICK = 2,
        CLIMB = 3,
        STAND_STARE = 4,
        CLIMB_DOWN = 5,
        GO_UP = 6,
        TAIL = 7,
        UP_STARE = 8,
        GO_DOWN = 9
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {
        // From STARE the weights 7, 3, 1 and 1 total 12, so CLIMB, the only way up, carries 1 of
        // 12.
        case AState.STARE: 
            candidates.Add((int)AState.STARE);
            relativeLikelihoodScore.Add(7);

            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int) AState.LICK);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.CLIMB);
            relativeLikelihoodScore.Add(1);
            
            break;

        case AState.BLINK: 
            candidates.Add((int) AState.STARE);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.LICK:
            candidates.Add((int) AState.STARE);
            relativeLikelihoodScore.Add(1);

            break;
        case AState.CLIMB: 
            candidates.Add((int) AState.STAND_STARE);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.CLIMB_DOWN:
            candidates.Add((int) AState.STARE);
            relativeLikelihoodScore.Add(1);

            break;

        // STAND_STARE is the middle level: CLIMB_DOWN returns to STARE, and GO_UP leads to TAIL on
        // the top level.
        case AState.STAND_STARE: 
            candidates.Add((int) AState.STAND_STARE);
            relativeLikelihoodScore.Add(7);

            candidates.Add((int) AState.CLIMB_DOWN);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.GO_UP);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.GO_UP:
            candidates.Add((int) AState.TAIL);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.TAIL:
            candidates.Add((int) AState.TAIL);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.UP_STARE);
            relativeLikelihoodScore.Add(4);

            break;
            
        // UP_STARE's weights 8, 3 and 1 total 12; GO_DOWN, the only way down, lands back in
        // STAND_STARE.
        case AState.UP_STARE: 
            candidates.Add((int) AState.UP_STARE);
            relativeLikelihoodScore.Add(8);

            candidates.Add((int) AState.TAIL);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int) AState.GO_DOWN);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.GO_DOWN:
            candidates.Add((int) AState.STAND_STARE);
            relativeLikelihoodScore.Add(1);

            break;

        }

        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
