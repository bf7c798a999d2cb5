/*
 * Runs one cat's loop around a donut, with BLINK as the hub for eating, licking and sleeping. Each
 * state on entry lists weighted successors, Util.PickTransition picks one, and the member's
 * position goes into nextAnimation. Every branch leads back to BLINK.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class NutmegDonut : StateMachineBehaviour
{
    /// <summary>
    /// Selects the case below; 0, BLINK, when unset.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        BLINK,
        EAT,
        CHEW,
        LICK,
        SLEEP,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.BLINK:
                // Weights total 12: BLINK 7, EAT 3, LICK 1, SLEEP 1.
                states.Add((int)AState.BLINK);              weights.Add(7);
                states.Add((int)AState.EAT);                weights.Add(3);
                states.Add((int)AState.LICK);               weights.Add(1);
                states.Add((int)AState.SLEEP);              weights.Add(1);
                
                break;
            case AState.EAT:
                // EAT always leads to CHEW and never repeats itself.
                states.Add((int)AState.CHEW);               weights.Add(1);

                break;
            case AState.CHEW:
                // Equal thirds: chew again, lick, or blink.
                states.Add((int)AState.CHEW);               weights.Add(1);
                states.Add((int)AState.LICK);               weights.Add(1);
                states.Add((int)AState.BLINK);              weights.Add(1);

                break;
            case AState.LICK:
                states.Add((int)AState.BLINK);              weights.Add(1);

                break;
            case AState.SLEEP:
                // SLEEP repeats with 2 of 3 shares before returning to BLINK.
                states.Add((int)AState.SLEEP);              weights.Add(2);
                states.Add((int)AState.BLINK);              weights.Add(1);
                
                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example SLEEP is 4.
        animator.SetInteger("nextAnimation", nextState);
    }
}
