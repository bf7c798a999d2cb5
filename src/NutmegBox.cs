/*
 * Cycles one cat in and out of a box: empty box, peeking, head out, fully out and looking around,
 * then back inside. On entry each state lists weighted successors, Util.PickTransition chooses
 * one, and the member's position is written to nextAnimation. Each stage pairs an entry clip with
 * a blink clip that share the same follow-ups. The entry clip never repeats itself; only its blink
 * variant loops. GO_INSIDE always returns to EMPTY.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class NutmegBox : StateMachineBehaviour
{
    /// <summary>
    /// Chooses the case below; unset is 0, EMPTY.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        EMPTY,
        PEEK,
        PEEK_BLINK,
        HEAD_OUT,
        HEAD_OUT_BLINK,
        COME_OUT,
        COME_OUT_BLINK,
        LOOK_AROUND,
        GO_INSIDE,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.EMPTY:
                // Weights 2 and 1: the box stays empty on average three times before PEEK.
                states.Add((int)AState.EMPTY);              weights.Add(2);
                states.Add((int)AState.PEEK);               weights.Add(1);
                
                break;
            case AState.PEEK:
                // Same list as PEEK_BLINK below: 3 of 4 shares blink, 1 moves on.
                states.Add((int)AState.PEEK_BLINK);         weights.Add(3);
                states.Add((int)AState.HEAD_OUT);           weights.Add(1);

                break;
            case AState.PEEK_BLINK:
                states.Add((int)AState.PEEK_BLINK);         weights.Add(3);
                states.Add((int)AState.HEAD_OUT);           weights.Add(1);

                break;
            case AState.HEAD_OUT:
                // Same 3 to 1 split as the peek stage, moving on to COME_OUT.
                states.Add((int)AState.HEAD_OUT_BLINK);     weights.Add(3);
                states.Add((int)AState.COME_OUT);           weights.Add(1);

                break;
            case AState.HEAD_OUT_BLINK:
                states.Add((int)AState.HEAD_OUT_BLINK);     weights.Add(3);
                states.Add((int)AState.COME_OUT);           weights.Add(1);

                break;
            case AState.COME_OUT:
                // Again 3 to 1, moving on to LOOK_AROUND.
                states.Add((int)AState.COME_OUT_BLINK);     weights.Add(3);
                states.Add((int)AState.LOOK_AROUND);        weights.Add(1);

                break;
            case AState.COME_OUT_BLINK:
                states.Add((int)AState.COME_OUT_BLINK);     weights.Add(3);
                states.Add((int)AState.LOOK_AROUND);        weights.Add(1);

                break;
            case AState.LOOK_AROUND:
                // Weights total 5. GO_INSIDE gets 1 share, so it usually takes several rounds of
                // blinking and looking before the cat goes back in.
                states.Add((int)AState.COME_OUT_BLINK);     weights.Add(3);
                states.Add((int)AState.LOOK_AROUND);        weights.Add(1);
                states.Add((int)AState.GO_INSIDE);          weights.Add(1);

                break;
            case AState.GO_INSIDE:
                states.Add((int)AState.EMPTY);              weights.Add(1);

                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value written is the member's position, for example GO_INSIDE is 8.
        animator.SetInteger("nextAnimation", nextState);
    }
}
