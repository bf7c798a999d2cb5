/*
 * Picks one cat's wheel-running speed. Each of the three speed states lists all three with its own
 * weights, Util.PickTransition chooses one, and the member's position (0 to 2) is written to
 * nextAnimation. Any speed can follow any other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class PantherWheel : StateMachineBehaviour
{
    /// <summary>
    /// Selects the case below; unset is 0, RUN.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        RUN,
        RUN_FASTER,
        RUN_FASTEST
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.RUN:
                // Weights total 5: RUN 3, and FASTER and FASTEST 1 each.
                states.Add((int)AState.RUN);                weights.Add(3);
                states.Add((int)AState.RUN_FASTER);         weights.Add(1);
                states.Add((int)AState.RUN_FASTEST);        weights.Add(1);
                
                break;
            case AState.RUN_FASTER:
                states.Add((int)AState.RUN);                weights.Add(1);
                // Weights total 8: staying at RUN_FASTER takes 5, RUN_FASTEST 2, RUN 1.
                states.Add((int)AState.RUN_FASTER);         weights.Add(5);
                states.Add((int)AState.RUN_FASTEST);        weights.Add(2);

                break;
            case AState.RUN_FASTEST:
                // Weights total 5: RUN_FASTEST repeats with 3.
                states.Add((int)AState.RUN);                weights.Add(1);
                states.Add((int)AState.RUN_FASTER);         weights.Add(1);
                states.Add((int)AState.RUN_FASTEST);        weights.Add(3);

                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position: RUN 0, RUN_FASTER 1, RUN_FASTEST 2.
        animator.SetInteger("nextAnimation", nextState);
    }
}
