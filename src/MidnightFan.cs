/*
 * Walks one cat through a fixed round of sitting, turning around, lying down and coming back. Each
 * state on entry offers weighted next states, Util.PickTransition picks one, and the member's
 * position goes into nextAnimation. TURN_AROUND, LAY_DOWN, GET_UP and TURN_AROUND_BACK have a
 * single successor, so the round is always BLINK, TURN_AROUND, TURN_SIT…, LAY_DOWN, LAY…, GET_UP,
 * TURN_AROUND_BACK, BLINK.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MidnightFan : StateMachineBehaviour
{
    /// <summary>
    /// Chooses the case below; 0, BLINK, when unset.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        BLINK,
        SIT_EYES_CLOSED,
        TURN_AROUND,
        TURN_SIT,
        LAY_DOWN,
        LAY,
        GET_UP,
        TURN_AROUND_BACK,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            // Equal weights give each of the three a third.
            case AState.BLINK:
                states.Add((int)AState.BLINK);              weights.Add(1);
                states.Add((int)AState.SIT_EYES_CLOSED);    weights.Add(1);
                states.Add((int)AState.TURN_AROUND);        weights.Add(1);
                
                break;
            // SIT_EYES_CLOSED does not list TURN_AROUND, so the round can only start from BLINK.
            case AState.SIT_EYES_CLOSED:
                states.Add((int)AState.BLINK);              weights.Add(1);
                states.Add((int)AState.SIT_EYES_CLOSED);    weights.Add(1);

                break;
            case AState.TURN_AROUND:
                states.Add((int)AState.TURN_SIT);           weights.Add(1);

                break;
            case AState.TURN_SIT:
                // Even odds, so TURN_SIT repeats on average twice before LAY_DOWN.
                states.Add((int)AState.LAY_DOWN);           weights.Add(1);
                states.Add((int)AState.TURN_SIT);           weights.Add(1);

                break;
            case AState.LAY_DOWN:
                states.Add((int)AState.LAY);                weights.Add(1);

                break;
            case AState.LAY:
                // Even odds as well: LAY plays on average twice before GET_UP.
                states.Add((int)AState.LAY);                weights.Add(1);
                states.Add((int)AState.GET_UP);             weights.Add(1);

                break;
            case AState.GET_UP:
                states.Add((int)AState.TURN_AROUND_BACK);   weights.Add(1);

                break;
            case AState.TURN_AROUND_BACK:
                states.Add((int)AState.BLINK);              weights.Add(1);

                break;
        }
        
        var nextState = Util.PickTransition(states, weights);
        // The value written is the member's position, for example LAY is 5.
        animator.SetInteger("nextAnimation", nextState);
    }
}
