/*
 * On entry to each animator state, maps the state field to weighted follow-up states, passes them
 * to Util.PickTransition, and writes the pick to the Animator integer nextAnimation. The cat moves
 * from standing and sniffing through LAYING into CHILLING, and can end in SLEEPING.
 */
using UnityEngine;
using System.Collections.Generic;

public class StormWhale : StateMachineBehaviour {
    public enum AState {
        STANDING = 0,
        SNIFFING = 1,
        LAYING = 2,
        CHILLING = 3,
        SLEEPING = 4
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {

        case AState.STANDING: 
            candidates.Add((int)AState.STANDING);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.SNIFFING);
            relativeLikelihoodScore.Add(4);

            candidates.Add((int)AState.LAYING);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.SNIFFING: 
            candidates.Add((int) AState.STANDING);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int)AState.LAYING);
            relativeLikelihoodScore.Add(1);
            break;

        // LAYING leads only to CHILLING, and CHILLING offers only itself, at weight 5, or
        // SLEEPING, at 1, so the upright states are not offered again.
        case AState.LAYING:
            candidates.Add((int) AState.CHILLING);
            relativeLikelihoodScore.Add(1);
            break;

        case AState.CHILLING: 
            candidates.Add((int) AState.CHILLING);
            relativeLikelihoodScore.Add(5);

            candidates.Add((int) AState.SLEEPING);
            relativeLikelihoodScore.Add(1);
            break;

        // SLEEPING lists only itself.
        case AState.SLEEPING: 
            candidates.Add((int) AState.SLEEPING);
            relativeLikelihoodScore.Add(1);
            break;

        }

        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
