/*
 * Keeps one seated cat blinking, moving its tail, licking its paw and licking its nose. On entry
 * each state lists its weighted successors, Util.PickTransition picks one, and the chosen member's
 * position is written to nextAnimation. Paw licking is a fixed three-step run: START_LICKING_PAWN
 * leads to LICKING_PAWN, which repeats until END_LICKING_PAWN hands back to the seated states.
 * Every state can be reached again from every other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MidnightCushion : StateMachineBehaviour
{
    /// <summary>
    /// Picks the case below; unset means 0, BLINKING_SITTING.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        BLINKING_SITTING,
        MOVING_TAIL,
        START_LICKING_PAWN,
        LICKING_PAWN,
        END_LICKING_PAWN,
        LICKING_NOSE,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            // Weights total 9: sitting repeats with 6 shares, and tail, paw and nose each get 1.
            case AState.BLINKING_SITTING:
                states.Add((int)AState.BLINKING_SITTING);   weights.Add(6);
                states.Add((int)AState.MOVING_TAIL);        weights.Add(1);
                states.Add((int)AState.START_LICKING_PAWN); weights.Add(1);
                states.Add((int)AState.LICKING_NOSE);       weights.Add(1);
                
                break;
            case AState.MOVING_TAIL:
                states.Add((int)AState.MOVING_TAIL);        weights.Add(1);
                states.Add((int)AState.START_LICKING_PAWN); weights.Add(1);
                states.Add((int)AState.BLINKING_SITTING);   weights.Add(1);
                states.Add((int)AState.LICKING_NOSE);       weights.Add(1);

                break;
            case AState.START_LICKING_PAWN:
                // The only successor, so the start clip always leads straight into the loop clip.
                states.Add((int)AState.LICKING_PAWN);       weights.Add(1);

                break;
            case AState.LICKING_PAWN:
                // 3 of 4 shares keep licking; on average the loop plays about four times before
                // END.
                states.Add((int)AState.LICKING_PAWN);       weights.Add(3);
                states.Add((int)AState.END_LICKING_PAWN);   weights.Add(1);

                break;
            case AState.END_LICKING_PAWN:
                // Weights total 10. Restarting the paw licking gets 1 share against 3 each for
                // tail, sitting and nose.
                states.Add((int)AState.START_LICKING_PAWN); weights.Add(1);
                states.Add((int)AState.MOVING_TAIL);        weights.Add(3);
                states.Add((int)AState.BLINKING_SITTING);   weights.Add(3);
                states.Add((int)AState.LICKING_NOSE);       weights.Add(3);

                break;
            case AState.LICKING_NOSE:
                states.Add((int)AState.LICKING_NOSE);       weights.Add(1);
                states.Add((int)AState.START_LICKING_PAWN); weights.Add(1);
                states.Add((int)AState.MOVING_TAIL);        weights.Add(1);
                states.Add((int)AState.BLINKING_SITTING);   weights.Add(1);
                
                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example LICKING_NOSE is 5.
        animator.SetInteger("nextAnimation", nextState);
    }
}
