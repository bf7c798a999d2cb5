/*
 * Moves one cat from sitting and blinking into a lying-down group of blink, toss and sleep states.
 * On entry each state lists its weighted follow-ups, Util.PickTransition chooses one, and that
 * member's position goes into nextAnimation. ROLL is a one-way door: no state after it lists BLINK
 * or ROLL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MangoYarn : StateMachineBehaviour
{
    /// <summary>
    /// Selects the case below; an unset field is 0, BLINK.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        BLINK,
        ROLL,
        LAY_BLINK,
        TOSS,
        SLEEP,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.BLINK:
                // 3 of 4 shares repeat BLINK, and 1 goes to ROLL.
                states.Add((int)AState.BLINK);          weights.Add(3);
                states.Add((int)AState.ROLL);           weights.Add(1);
                
                break;
            case AState.ROLL:
                states.Add((int)AState.LAY_BLINK);      weights.Add(1);

                break;
            case AState.LAY_BLINK:
                // Weights total 13: LAY_BLINK 7, TOSS 5, SLEEP 1. LAY_BLINK, TOSS and SLEEP only
                // list one another.
                states.Add((int)AState.LAY_BLINK);      weights.Add(7);
                states.Add((int)AState.TOSS);           weights.Add(5);
                states.Add((int)AState.SLEEP);          weights.Add(1);

                break;
            case AState.TOSS:
                states.Add((int)AState.TOSS);           weights.Add(1);
                states.Add((int)AState.LAY_BLINK);      weights.Add(1);

                break;
            case AState.SLEEP:
                // SLEEP keeps 6 of 7 shares and otherwise returns to LAY_BLINK.
                states.Add((int)AState.SLEEP);          weights.Add(6);
                states.Add((int)AState.LAY_BLINK);      weights.Add(1);

                break;
        }
        
        var nextState = Util.PickTransition(states, weights);
        animator.SetInteger("nextAnimation", nextState);
    }
}
