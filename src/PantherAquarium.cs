/*
 * Drives one cat at an aquarium on two levels. On the ground it stares, blinks, licks and bleps.
 * After CLIMB_UP it stands, stares and moves its tail, then CLIMB_DOWN returns it to STARE. Each
 * state on entry lists weighted successors, Util.PickTransition chooses one, and the member's
 * position is written to nextAnimation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class PantherAquarium : StateMachineBehaviour
{
    /// <summary>
    /// Picks the case below; 0, STARE, when unset.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        STARE,
        BLINK,
        LICK,
        BLEP,
        CLIMB_UP,
        STAND_STARE,
        CLIMB_DOWN,
        TAIL,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.STARE:
                // Weights total 15: STARE 8, BLINK 3, BLEP 2, LICK 1, CLIMB_UP 1.
                states.Add((int)AState.STARE);              weights.Add(8);
                states.Add((int)AState.BLINK);              weights.Add(3);
                states.Add((int)AState.LICK);               weights.Add(1);
                states.Add((int)AState.BLEP);               weights.Add(2);
                states.Add((int)AState.CLIMB_UP);           weights.Add(1);
                
                break;
            case AState.BLINK:
                // BLINK never repeats and always returns to STARE.
                states.Add((int)AState.STARE);              weights.Add(1);
                
                break;
            case AState.LICK:
                // LICK can lead on to BLEP, but BLEP never leads back to LICK.
                states.Add((int)AState.STARE);              weights.Add(1);
                states.Add((int)AState.BLEP);               weights.Add(1);

                break;
            case AState.BLEP:
                states.Add((int)AState.STARE);              weights.Add(1);
                states.Add((int)AState.BLEP);               weights.Add(1);

                break;
            case AState.CLIMB_UP:
                // The upper level is entered only here and left only through CLIMB_DOWN.
                states.Add((int)AState.STAND_STARE);        weights.Add(1);

                break;
            case AState.STAND_STARE:
                // Weights total 10: STAND_STARE 8, with TAIL and CLIMB_DOWN 1 each.
                states.Add((int)AState.STAND_STARE);        weights.Add(8);
                states.Add((int)AState.TAIL);               weights.Add(1);
                states.Add((int)AState.CLIMB_DOWN);         weights.Add(1);

                break;
            case AState.TAIL:
                states.Add((int)AState.STAND_STARE);        weights.Add(1);

                break;
            case AState.CLIMB_DOWN:
                states.Add((int)AState.STARE);              weights.Add(1);

                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example CLIMB_DOWN is 6.
        animator.SetInteger("nextAnimation", nextState);
    }
}
