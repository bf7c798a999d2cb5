/*
 * Drives one cat with a treat. Sitting states (BLINK, BLINK_TONGUE, LICK) can lead to DOWN, which
 * starts a fixed eating run: DOWN, EAT…, UP, CHEW…. Each state on entry lists weighted successors,
 * Util.PickTransition picks one, and the member's position goes into nextAnimation. CHEW returns
 * to BLINK or LICK, so eating can happen again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class PumpkinCatchewsDeluxe : StateMachineBehaviour
{
    /// <summary>
    /// Selects the case below; unset is 0, BLINK.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        BLINK,
        BLINK_TONGUE,
        LICK,
        DOWN,
        EAT,
        UP,
        CHEW,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.BLINK:
                // Weights total 10: BLINK 5, BLINK_TONGUE 2, DOWN 2, LICK 1.
                states.Add((int)AState.BLINK);              weights.Add(5);
                states.Add((int)AState.BLINK_TONGUE);       weights.Add(2);
                states.Add((int)AState.LICK);               weights.Add(1);
                states.Add((int)AState.DOWN);               weights.Add(2);
                
                break;
            case AState.BLINK_TONGUE:
                // The same members as BLINK's list, with the 5 and 2 swapped so BLINK_TONGUE tends
                // to repeat.
                states.Add((int)AState.BLINK);              weights.Add(2);
                states.Add((int)AState.BLINK_TONGUE);       weights.Add(5);
                states.Add((int)AState.LICK);               weights.Add(1);
                states.Add((int)AState.DOWN);               weights.Add(2);

                break;
            case AState.LICK:
                // LICK never repeats; weights total 9: BLINK 5, BLINK_TONGUE 3, DOWN 1.
                states.Add((int)AState.BLINK);              weights.Add(5);
                states.Add((int)AState.BLINK_TONGUE);       weights.Add(3);
                states.Add((int)AState.DOWN);               weights.Add(1);

                break;
            case AState.DOWN:
                // DOWN and UP each have one successor, so eating always goes EAT, then UP, then
                // CHEW.
                states.Add((int)AState.EAT);                weights.Add(1);

                break;
            case AState.EAT:
                // EAT repeats with 3 of 4 shares before UP.
                states.Add((int)AState.EAT);                weights.Add(3);
                states.Add((int)AState.UP);                 weights.Add(1);

                break;
            case AState.UP:
                states.Add((int)AState.CHEW);               weights.Add(1);

                break;
            case AState.CHEW:
                // Weights total 8: CHEW 5, LICK 2, BLINK 1.
                states.Add((int)AState.CHEW);               weights.Add(5);
                states.Add((int)AState.BLINK);              weights.Add(1);
                states.Add((int)AState.LICK);               weights.Add(2);

                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example CHEW is 6.
        animator.SetInteger("nextAnimation", nextState);
    }
}
