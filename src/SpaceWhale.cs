/*
 * Chooses the next animation of this cat scene whenever an animator state with this behaviour is
 * entered. It builds weighted candidates from the state field, passes them to Util.PickTransition
 * and stores the pick in the Animator integer nextAnimation. The cat starts out standing and
 * sniffing, and GETTING_IN moves it into a group of CHILLING, YAWNING and LICKING.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpaceWhale : StateMachineBehaviour {
    public enum AState {
        STANDING = 0,
        SNIFFING = 1,
        GETTING_IN = 2,
        CHILLING = 3,
        YAWNING = 4,
        LICKING = 5
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {

        case AState.STANDING: 
            candidates.Add((int)AState.STANDING);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.SNIFFING);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.GETTING_IN);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.SNIFFING: 
            candidates.Add((int) AState.STANDING);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.GETTING_IN);
            relativeLikelihoodScore.Add(1);
            break;

        // GETTING_IN is the only way into the CHILLING group. None of the CHILLING, YAWNING or
        // LICKING cases offers STANDING or SNIFFING, so those are not offered again from here.
        case AState.GETTING_IN:
            candidates.Add((int) AState.CHILLING);
            relativeLikelihoodScore.Add(1);
            break;
        // CHILLING keeps itself with weight 5 of a total 7.
        case AState.CHILLING:
            candidates.Add((int)AState.CHILLING);
            relativeLikelihoodScore.Add(5);

            candidates.Add((int)AState.YAWNING);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.LICKING);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.YAWNING:
            candidates.Add((int) AState.LICKING);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.CHILLING);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.LICKING:
            candidates.Add((int) AState.CHILLING);
            relativeLikelihoodScore.Add(1);
            break;
        }

        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
