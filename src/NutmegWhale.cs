/*
 * Moves one cat from standing and sniffing into lying in a whale bed. Each state on entry lists
 * weighted successors, Util.PickTransition picks one, and the member's position goes into
 * nextAnimation. The path only goes one way: after GETTING_IN nothing leads back to STANDING, and
 * SLEEPING lists only itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class NutmegWhale : StateMachineBehaviour
{
    /// <summary>
    /// Chooses the case below; unset means 0, STANDING.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        STANDING,
        SNIFFING,
        GETTING_IN,
        CHILLING,
        SLEEPING,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.STANDING:
                // Weights total 6: SNIFFING 3, STANDING 2, GETTING_IN 1.
                states.Add((int)AState.STANDING);           weights.Add(2);
                states.Add((int)AState.SNIFFING);           weights.Add(3);
                states.Add((int)AState.GETTING_IN);         weights.Add(1);
                
                break;
            case AState.SNIFFING:
                // Even odds of standing again or getting in.
                states.Add((int)AState.STANDING);           weights.Add(1);
                states.Add((int)AState.GETTING_IN);         weights.Add(1);

                break;
            case AState.GETTING_IN:
                states.Add((int)AState.CHILLING);           weights.Add(1);

                break;
            case AState.CHILLING:
                // 5 of 6 shares keep CHILLING before SLEEPING.
                states.Add((int)AState.CHILLING);           weights.Add(5);
                states.Add((int)AState.SLEEPING);           weights.Add(1);

                break;
            case AState.SLEEPING:
                // SLEEPING's only successor is itself, so every later pick is SLEEPING.
                states.Add((int)AState.SLEEPING);           weights.Add(1);

                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example CHILLING is 3.
        animator.SetInteger("nextAnimation", nextState);
    }
}
