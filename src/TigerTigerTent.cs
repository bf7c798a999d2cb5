/*
 * Chooses the next animation of this cat scene whenever an animator state with this behaviour is
 * entered. The state field picks weighted candidates, Util.PickTransition chooses among them, and
 * the choice is stored in the Animator integer nextAnimation. In the outside group the cat stands,
 * flicks its tail and sniffs in two variants. GET_IN moves it into an inside group of BLINK, YAWN
 * and LICK, none of which offers an outside state.
 */
using UnityEngine;
using System.Collections.Generic;

public class TigerTigerTent : StateMachineBehaviour {
    public enum AState {
        STAND = 0,
        TAIL = 1,
        BEND_TO_SNIFF = 2,
        SNIFF_LEFT = 3,
        AFTER_SNIFF = 4,
        SNIFF_RIGHT = 5,
        GET_IN = 6,
        BLINK = 7,
        YAWN = 8,
        LICK = 9
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {
        // From STAND the weights 3, 1, 2, 1 and 1 total 8; GET_IN, the one exit from the outside
        // group, has 1 of 8.
        case AState.STAND: 
            candidates.Add((int)AState.STAND);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.TAIL);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.BEND_TO_SNIFF);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.SNIFF_RIGHT);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.GET_IN);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.TAIL: 
            candidates.Add((int)AState.STAND);
            relativeLikelihoodScore.Add(1);
            break;

        // The left sniff is a three-step sequence: BEND_TO_SNIFF, then SNIFF_LEFT repeated at even
        // weight, then AFTER_SNIFF back to STAND. SNIFF_RIGHT instead repeats or returns to STAND
        // directly.
        case AState.BEND_TO_SNIFF: 
            candidates.Add((int)AState.SNIFF_LEFT);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.SNIFF_LEFT: 
            candidates.Add((int) AState.SNIFF_LEFT);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.AFTER_SNIFF);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.AFTER_SNIFF: 
            candidates.Add((int) AState.STAND);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.SNIFF_RIGHT: 
            candidates.Add((int) AState.STAND);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.SNIFF_RIGHT);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.GET_IN: 
            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(1);
            break;

        // BLINK keeps itself at 5 of a total 8.
        case AState.BLINK: 
            candidates.Add((int) AState.YAWN);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.LICK);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(5);
            break;

        case AState.YAWN: 
            candidates.Add((int) AState.LICK);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(1);

            break;

        case AState.LICK: 
            candidates.Add((int) AState.BLINK);
            relativeLikelihoodScore.Add(1);

            break;
        }

        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
