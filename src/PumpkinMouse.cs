/*
 * Walks one cat through a one-way story with a toy mouse. It sits and blinks, catches the mouse,
 * bends down and bites, then licks and sits blinking while tapping. A swat leads to blinking,
 * lying down and sleeping. Each state on entry lists weighted successors, Util.PickTransition
 * picks one, and the member's position goes into nextAnimation. No later state lists SIT, BLINK or
 * CATCH, and SLEEP lists only itself, so every run ends asleep.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class PumpkinMouse : StateMachineBehaviour
{
    /// <summary>
    /// Chooses the case below; 0, SIT, when unset.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        SIT,
        BLINK,
        CATCH,
        BEND_DOWN,
        BITE,
        LICK,
        SIT_BLINK,
        TAP,
        SWAT,
        BLINK_AFTER_SWAT,
        LAY_DOWN,
        SLEEP
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.SIT:
                // Weights total 6: SIT 3, BLINK 2, CATCH 1. Only CATCH leaves the opening pair.
                states.Add((int)AState.SIT);                        weights.Add(3);
                states.Add((int)AState.BLINK);                      weights.Add(2);
                states.Add((int)AState.CATCH);                      weights.Add(1);
                
                break;
            case AState.BLINK:
                // BLINK returns to SIT with 2 of 3 shares.
                states.Add((int)AState.SIT);                        weights.Add(2);
                states.Add((int)AState.BLINK);                      weights.Add(1);

                break;
            case AState.CATCH:
                // BEND_DOWN has 1 share against 3 for CATCH, so CATCH plays on average four times.
                states.Add((int)AState.BEND_DOWN);                  weights.Add(1);
                states.Add((int)AState.CATCH);                      weights.Add(3);
                
                break;
            case AState.BEND_DOWN:
                states.Add((int)AState.BITE);                       weights.Add(1);

                break;
            case AState.BITE:
                // BITE repeats with 2 of 3 shares before LICK.
                states.Add((int)AState.BITE);                       weights.Add(2);
                states.Add((int)AState.LICK);                       weights.Add(1);
                break;
            case AState.LICK:
                states.Add((int)AState.SIT_BLINK);                  weights.Add(1);

                break;
            case AState.SIT_BLINK:
                // Weights total 6: SIT_BLINK 3, TAP 2, SWAT 1. SWAT is the only exit from this
                // pair.
                states.Add((int)AState.SIT_BLINK);                  weights.Add(3);
                states.Add((int)AState.TAP);                        weights.Add(2);
                states.Add((int)AState.SWAT);                       weights.Add(1);

                break;
            case AState.TAP:
                // Even odds of tapping again or returning to SIT_BLINK.
                states.Add((int)AState.TAP);                        weights.Add(1);
                states.Add((int)AState.SIT_BLINK);                  weights.Add(1);
                break;
            case AState.SWAT:
                states.Add((int)AState.BLINK_AFTER_SWAT);           weights.Add(1);
                break;
            case AState.BLINK_AFTER_SWAT:
                // BLINK_AFTER_SWAT repeats with 2 of 3 shares before LAY_DOWN.
                states.Add((int)AState.BLINK_AFTER_SWAT);           weights.Add(2);
                states.Add((int)AState.LAY_DOWN);                   weights.Add(1);
                
                break;
            case AState.LAY_DOWN:
                states.Add((int)AState.SLEEP);                      weights.Add(1);

                break;
            case AState.SLEEP:
                // SLEEP's only successor is itself, so once entered every later pick is SLEEP.
                states.Add((int)AState.SLEEP);                      weights.Add(1);

                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example SLEEP is 11.
        animator.SetInteger("nextAnimation", nextState);
    }
}
