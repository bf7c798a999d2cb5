/*
 * Drives one cat that mostly sits blinking, sometimes yawns or licks its nose, and can look down
 * into a loop of tapping and sleeping. Each state on entry lists weighted successors,
 * Util.PickTransition chooses one, and the member's position goes into nextAnimation. From the
 * looking-down loop, the only way back to BLINK is LOOK_DOWN's own list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Pepper : StateMachineBehaviour
{
    /// <summary>
    /// Chooses the case below; 0, BLINK, when unset.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        BLINK,
        YAWN,
        LICK_NOSE,
        LOOK_DOWN,
        TAP,
        SLEEP
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.BLINK:
                // Weights total 21: BLINK 15, YAWN 4, LICK_NOSE 1, LOOK_DOWN 1.
                states.Add((int)AState.BLINK);              weights.Add(15);
                states.Add((int)AState.YAWN);               weights.Add(4);
                states.Add((int)AState.LICK_NOSE);          weights.Add(1);
                states.Add((int)AState.LOOK_DOWN);          weights.Add(1);
                
                break;
            case AState.YAWN:
                // YAWN never repeats; 2 of 3 shares go to LICK_NOSE.
                states.Add((int)AState.BLINK);              weights.Add(1);
                states.Add((int)AState.LICK_NOSE);          weights.Add(2);

                break;
            case AState.LICK_NOSE:
                states.Add((int)AState.BLINK);              weights.Add(1);

                break;
            case AState.LOOK_DOWN:
                // Weights total 8: LOOK_DOWN 3, TAP 2, SLEEP 2, and 1 back to BLINK.
                states.Add((int)AState.LOOK_DOWN);          weights.Add(3);
                states.Add((int)AState.TAP);                weights.Add(2);
                states.Add((int)AState.SLEEP);              weights.Add(2);
                states.Add((int)AState.BLINK);              weights.Add(1);

                break;
            case AState.TAP:
                // TAP and SLEEP return only to LOOK_DOWN, never straight to BLINK.
                states.Add((int)AState.TAP);                weights.Add(1);
                states.Add((int)AState.LOOK_DOWN);          weights.Add(2);

                break;
            case AState.SLEEP:
                // SLEEP repeats with 3 of 4 shares.
                states.Add((int)AState.SLEEP);              weights.Add(3);
                states.Add((int)AState.LOOK_DOWN);          weights.Add(1);
                
                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example SLEEP is 5.
        animator.SetInteger("nextAnimation", nextState);
    }
}
