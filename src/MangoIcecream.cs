/*
 * Runs one cat's idle loop from inside the Animator. Each controller state carries its own
 * MangoIcecream with `state` set to match it. On entry, OnStateEnter lists the allowed follow-ups
 * and their weights, passes both lists to Util.PickTransition, and writes the returned value into
 * the integer parameter nextAnimation. That value is the enum member's position, so member order
 * must not change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MangoIcecream : StateMachineBehaviour
{
    /// <summary>
    /// Set per Animator state to choose which case below runs; left unset it holds 0, which is
    /// BLINK.
    /// </summary>
    public AState state;
    
    /// <summary>
    /// The _N members form a separate loop. SWALLOW leads only to CHEW, CHEW can lead to BLINK_N,
    /// and no _N case lists a plain member, so once in the _N set the cat stays there.
    /// </summary>
    public enum AState
    {
        BLINK,
        TAIL,
        TAP,
        LICK_PAW,
        SWALLOW,
        CHEW,
        BLINK_N,
        TAIL_N,
        TAP_N,
        LICK_PAW_N
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Parallel lists: weights[i] belongs to states[i], so each Add pair must stay together.
        // Both are rebuilt on every entry.
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            // Weights total 11: BLINK again takes 5 shares, TAP 3, TAIL 2 and SWALLOW 1.
            case AState.BLINK:
                states.Add((int)AState.BLINK);      weights.Add(5);
                states.Add((int)AState.TAIL);       weights.Add(2);
                states.Add((int)AState.TAP);        weights.Add(3);
                states.Add((int)AState.SWALLOW);    weights.Add(1);

                break;
            case AState.TAIL:
                states.Add((int)AState.BLINK);      weights.Add(1);

                break;
            case AState.TAP:
                states.Add((int)AState.TAP);        weights.Add(1);
                states.Add((int)AState.LICK_PAW);   weights.Add(2);

                break;
            case AState.LICK_PAW:
                states.Add((int)AState.LICK_PAW);   weights.Add(2);
                states.Add((int)AState.BLINK);      weights.Add(2);
                states.Add((int)AState.TAP);        weights.Add(1);

                break;
            // SWALLOW is the only way into the _N loop.
            case AState.SWALLOW:
                states.Add((int)AState.CHEW);       weights.Add(1);

                break;
            case AState.CHEW:
                states.Add((int)AState.CHEW);       weights.Add(2);
                states.Add((int)AState.BLINK_N);    weights.Add(1);

                break;
            case AState.BLINK_N:
                states.Add((int)AState.BLINK_N);    weights.Add(5);
                states.Add((int)AState.TAIL_N);     weights.Add(1);
                states.Add((int)AState.TAP_N);      weights.Add(1);

                break;
            case AState.TAIL_N:
                states.Add((int)AState.BLINK_N);    weights.Add(1);

                break;
            case AState.TAP_N:
                states.Add((int)AState.LICK_PAW_N); weights.Add(1);

                break;
            case AState.LICK_PAW_N:
                states.Add((int)AState.LICK_PAW_N); weights.Add(2);
                states.Add((int)AState.TAP_N);      weights.Add(1);
                states.Add((int)AState.BLINK_N);    weights.Add(2);

                break;
        }

        // Every member has a case, so both lists are non-empty unless `state` holds a value cast
        // from outside the enum.
        var nextState = Util.PickTransition(states, weights);
        // The int written is the member's position, for example CHEW is 5 and LICK_PAW_N is 9.
        animator.SetInteger("nextAnimation", nextState);
    }
}
