/*
 * Picks this cat's next idle animation on entering each animator state. It feeds a weighted
 * candidate list for the current state to Util.PickTransition and writes the result to the
 * Animator integer nextAnimation. The four states form one loop with no terminal state, and YAWN
 * is offered only from BORED and DOZE.
 */
using UnityEngine;
using System.Collections.Generic;

public class SofishticatAquarium : StateMachineBehaviour {
    public enum AState {
        BLINK = 0,
        BORED = 1,
        DOZE = 2,
        YAWN = 3
    }

    public AState state;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        List<int> candidates = new List<int> ();
        List<int> relativeLikelihoodScore = new List<int> ();

        switch(state) {
        case AState.BLINK: 

            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(6);

            candidates.Add((int)AState.BORED);
            relativeLikelihoodScore.Add(3);

            candidates.Add((int)AState.DOZE);
            relativeLikelihoodScore.Add(1);

            break;

        // From BORED the weights 4, 1, 2 and 5 total 12, so DOZE, at 5, outweighs staying BORED,
        // at 4.
        case AState.BORED: 

            candidates.Add((int)AState.BORED);
            relativeLikelihoodScore.Add(4);
            
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(1);
            
            candidates.Add((int)AState.YAWN);
            relativeLikelihoodScore.Add(2);

            candidates.Add((int) AState.DOZE);
            relativeLikelihoodScore.Add(5);

            break;

        case AState.DOZE:
            candidates.Add((int)AState.DOZE);
            relativeLikelihoodScore.Add(6);
            
            candidates.Add((int)AState.BORED);
            relativeLikelihoodScore.Add(1);
            
            candidates.Add((int)AState.BLINK);
            relativeLikelihoodScore.Add(1);
            
            candidates.Add((int)AState.YAWN);
            relativeLikelihoodScore.Add(1);

            break;

        // YAWN never offers itself or BLINK; it always hands on to DOZE or BORED, the latter at
        // twice the weight.
        case AState.YAWN:
            candidates.Add((int)AState.DOZE);
            relativeLikelihoodScore.Add(1);

            candidates.Add((int) AState.BORED);
            relativeLikelihoodScore.Add(2);

            break;
        }

        // The enum's integer value of the picked candidate is what the Animator receives.
        int nextTransition = Util.PickTransition (candidates, relativeLikelihoodScore);
        animator.SetInteger ("nextAnimation", nextTransition);
    }
}
