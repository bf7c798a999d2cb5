/*
 * Cycles one cat through wriggling, flipping over, sleeping, waking and flipping back. On entry to
 * any state it offers a weighted set of next states, picks one through Util.PickTransition, and
 * writes that member's position to nextAnimation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MangoPaint : StateMachineBehaviour
{
    /// <summary>
    /// Chooses the case below; 0 (WRIGGLE) when unset.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        WRIGGLE,
        FLIP,
        SLEEP,
        AWAKE,
        FLIP_BACK,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            // Weights 6 and 1: WRIGGLE repeats with 6 of 7 shares, which drags out the run before
            // FLIP.
            case AState.WRIGGLE:
                states.Add((int)AState.WRIGGLE);    weights.Add(6);
                states.Add((int)AState.FLIP);       weights.Add(1);

                break;
            case AState.FLIP:
                // FLIP, AWAKE and FLIP_BACK each have one fixed successor, so the loop always runs
                // FLIP, SLEEP…, AWAKE, FLIP_BACK, WRIGGLE.
                states.Add((int)AState.SLEEP);      weights.Add(1);

                break;
            case AState.SLEEP:
                states.Add((int)AState.SLEEP);      weights.Add(6);
                states.Add((int)AState.AWAKE);      weights.Add(1);

                break;
            case AState.AWAKE:
                states.Add((int)AState.FLIP_BACK);  weights.Add(1);

                break;
            case AState.FLIP_BACK:
                states.Add((int)AState.WRIGGLE);    weights.Add(1);
                
                break;
        }

        var nextState = Util.PickTransition(states, weights);
        animator.SetInteger("nextAnimation", nextState);
    }
}
