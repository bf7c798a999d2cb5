/*
 * Runs one cat's slide routine. From BLINK it slides face down and walks back, or it slides in
 * front, lies and blinks, sits up, then goes back. Each state on entry lists weighted successors,
 * Util.PickTransition picks one, and the member's position goes into nextAnimation. WALK_BACK is
 * the junction: the face-down branch and GO_BACK both arrive there, and it chooses BLINK or
 * SLIDE_FRONT with even odds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class PantherSlide : StateMachineBehaviour
{
    /// <summary>
    /// Chooses the case below; 0, BLINK, when unset.
    /// </summary>
    public AState state;
    
    public enum AState
    {
        BLINK,
        SLIDE_FACE_DOWN,
        AFTER_FACE_DOWN,
        WALK_BACK,
        SLIDE_FRONT,
        LAY_BLINK,
        SIT_UP,
        SIT_BLINK,
        LICK_NOSE,
        GO_BACK,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();
        
        switch (state)
        {
            case AState.BLINK:
                // BLINK repeats with 3 of 4 shares.
                states.Add((int)AState.BLINK);              weights.Add(3);
                states.Add((int)AState.SLIDE_FACE_DOWN);    weights.Add(1);
                
                break;
            case AState.SLIDE_FACE_DOWN:
                // SLIDE_FACE_DOWN and AFTER_FACE_DOWN each have a single successor, so this branch
                // always ends at WALK_BACK.
                states.Add((int)AState.AFTER_FACE_DOWN);    weights.Add(1);

                break;
            case AState.AFTER_FACE_DOWN:
                states.Add((int)AState.WALK_BACK);    weights.Add(1);

                break;
            case AState.WALK_BACK:
                // SLIDE_FRONT is reached only from here, so the front slide always follows a walk
                // back.
                states.Add((int)AState.BLINK);              weights.Add(1);
                states.Add((int)AState.SLIDE_FRONT);        weights.Add(1);

                break;
            case AState.SLIDE_FRONT:
                states.Add((int)AState.LAY_BLINK);          weights.Add(1);

                break;
            case AState.LAY_BLINK:
                // LAY_BLINK repeats with 2 of 3 shares before SIT_UP.
                states.Add((int)AState.LAY_BLINK);          weights.Add(2);
                states.Add((int)AState.SIT_UP);             weights.Add(1);
                
                break;
            case AState.SIT_UP:
                states.Add((int)AState.SIT_BLINK);          weights.Add(1);

                break;
            case AState.SIT_BLINK:
                // Weights total 4: SIT_BLINK 2, LICK_NOSE 1, GO_BACK 1. LICK_NOSE always returns
                // here.
                states.Add((int)AState.SIT_BLINK);          weights.Add(2);
                states.Add((int)AState.LICK_NOSE);          weights.Add(1);
                states.Add((int)AState.GO_BACK);            weights.Add(1);

                break;
            case AState.LICK_NOSE:
                states.Add((int)AState.SIT_BLINK);          weights.Add(1);

                break;
            case AState.GO_BACK:
                // Returning through WALK_BACK means the next slide can again be either kind.
                states.Add((int)AState.WALK_BACK);          weights.Add(1);

                break;
        }

        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example GO_BACK is 9.
        animator.SetInteger("nextAnimation", nextState);
    }
}
