/*
 * Drives this cat's reading scene. On entry, each animator state's behaviour instance lists
 * weighted follow-up states for its own state value, hands them to Util.PickTransition and stores
 * the result in the Animator integer nextAnimation. A page-turn cycle runs READ, BEFORE_FLIP, then
 * FLIP or FAST_FLIP, and back to READ, while BLINK leads to the tail, yawn and lick animations.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpaceBook : StateMachineBehaviour {
    public enum AState {
        READ = 0,
        BLINK = 1,
        TAIL = 2,
        YAWN = 3,
        LICK = 4,

        BEFORE_FLIP = 5,
        FLIP = 6,
        FAST_FLIP = 7
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {
        // READ never repeats itself; with weights 3 and 1 it starts a page turn 3 times for every
        // 1 that drops into BLINK.
        case AState.READ: 
            candidates.Add((int)AState.BEFORE_FLIP);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.BLINK: 
            candidates.Add((int)AState.TAIL);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.BEFORE_FLIP);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.LICK);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int)AState.YAWN);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(5);

            break;

        case AState.TAIL: 
            candidates.Add((int)AState.TAIL);
            relativeLikelihoodScore.Add(1);
            
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(2);

            break;

        // YAWN and LICK each have one candidate, so a yawn is always followed by a lick and a lick
        // always returns to BLINK.
        case AState.YAWN:
            candidates.Add((int)AState.LICK);
            relativeLikelihoodScore.Add(1);

            break;
        case AState.LICK:
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(1);

            break;
        case AState.BEFORE_FLIP:
            candidates.Add((int)AState.FLIP);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.FAST_FLIP);
            relativeLikelihoodScore.Add(1);
            break;
        // FAST_FLIP can repeat itself at weight 1 against 2 for READ, while a normal FLIP returns
        // to READ at once.
        case AState.FAST_FLIP:
            candidates.Add((int) AState.FAST_FLIP);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.READ);
            relativeLikelihoodScore.Add(2);
            break;
        case AState.FLIP:
            candidates.Add((int) AState.READ);
            relativeLikelihoodScore.Add(1);
            break;
        }

        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
