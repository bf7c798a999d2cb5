/*
 * Runs the slide cat through two courses. One slides down the front and walks back. The other
 * sits, lays down, flips, climbs and, after SUCCESS, faces back and either turns around to the
 * start or plops back to lie. Each state entry picks a weighted follow-up from the table for the
 * Inspector-set state and writes it to nextAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChikoSlide : StateMachineBehaviour
{
    public enum AState
    {
        SIT_FRONT,
        SLIDE_FRONT,
        SLIDE_FRONT_END,
        WALK_BACK,
        SIT,
        SIT_SLIDE,
        LAY,
        FLIP_OVER,
        LAYDOWN,
        CLIMB,
        SUCCESS,
        SIT_FACE_BACK,
        TURN_AROUND,
        PLOP_BACK,
        LAY_BACK,
        LAY_SLEEP
    };
    public AState state = AState.SIT_FRONT;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            // Ids follow AState's order, from SIT_FRONT 0 to LAY_SLEEP 15, so any new value must
            // be appended to keep them aligned.
            case AState.SIT_FRONT:       Ids.Add(0); ws.Add(3); Ids.Add(1); ws.Add(1); break;
            case AState.SLIDE_FRONT:     Ids.Add(2); ws.Add(1);  break;
            case AState.SLIDE_FRONT_END: Ids.Add(2); ws.Add(2); Ids.Add(3); ws.Add(1); break;
            // WALK_BACK returns to SIT_FRONT 3 times in 4 and moves to SIT (4) 1 in 4, the only
            // way into the climbing course.
            case AState.WALK_BACK: Ids.Add(0); ws.Add(3); Ids.Add(4); ws.Add(1); break;
            case AState.SIT: Ids.Add(4); ws.Add(2); Ids.Add(5); ws.Add(1); break;
            case AState.SIT_SLIDE:    Ids.Add(6); ws.Add(1);  break;
            case AState.LAY:          Ids.Add(6); ws.Add(1); Ids.Add(7); ws.Add(1); break;
            case AState.FLIP_OVER:    Ids.Add(8); ws.Add(1);  break;
            case AState.LAYDOWN:      Ids.Add(8); ws.Add(2); Ids.Add(9); ws.Add(1);  break;
            // CLIMB repeats 3 times in 5 and reaches SUCCESS (10) 2 times in 5.
            case AState.CLIMB:        Ids.Add(9); ws.Add(3); Ids.Add(10); ws.Add(2);  break;
            case AState.SUCCESS:      Ids.Add(11); ws.Add(1);   break;
            // The weights 3, 2, 1 sum to 6. SIT_FACE_BACK stays half the time, turns around (12) 2
            // in 6, or plops back (13) 1 in 6.
            case AState.SIT_FACE_BACK:   Ids.Add(11); ws.Add(3); Ids.Add(12); ws.Add(2); Ids.Add(13); ws.Add(1); break;
            
            case AState.TURN_AROUND:  Ids.Add(0); ws.Add(1);  break;
            case AState.PLOP_BACK:    Ids.Add(14); ws.Add(1);  break;
            case AState.LAY_BACK:     Ids.Add(14); ws.Add(1);  Ids.Add(15); ws.Add(1);  break;
            // LAY_SLEEP lists only itself, so once reached the cat stays asleep.
            case AState.LAY_SLEEP:    Ids.Add(15); ws.Add(1);  break;
        }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
