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
        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // Ids follow AState's order, from SIT_FRONT 0 to LAY_SLEEP 15, so any new value must
            // be appended to keep them aligned.
            case AState.SIT_FRONT:       ids.Add(0); weights.Add(3); ids.Add(1); weights.Add(1); break;
            case AState.SLIDE_FRONT:     ids.Add(2); weights.Add(1);  break;
            case AState.SLIDE_FRONT_END: ids.Add(2); weights.Add(2); ids.Add(3); weights.Add(1); break;
            // WALK_BACK returns to SIT_FRONT 3 times in 4 and moves to SIT (4) 1 in 4, the only
            // way into the climbing course.
            case AState.WALK_BACK: ids.Add(0); weights.Add(3); ids.Add(4); weights.Add(1); break;
            case AState.SIT: ids.Add(4); weights.Add(2); ids.Add(5); weights.Add(1); break;
            case AState.SIT_SLIDE:    ids.Add(6); weights.Add(1);  break;
            case AState.LAY:          ids.Add(6); weights.Add(1); ids.Add(7); weights.Add(1); break;
            case AState.FLIP_OVER:    ids.Add(8); weights.Add(1);  break;
            case AState.LAYDOWN:      ids.Add(8); weights.Add(2); ids.Add(9); weights.Add(1);  break;
            // CLIMB repeats 3 times in 5 and reaches SUCCESS (10) 2 times in 5.
            case AState.CLIMB:        ids.Add(9); weights.Add(3); ids.Add(10); weights.Add(2);  break;
            case AState.SUCCESS:      ids.Add(11); weights.Add(1);   break;
            // The weights 3, 2, 1 sum to 6. SIT_FACE_BACK stays half the time, turns around (12) 2
            // in 6, or plops back (13) 1 in 6.
            case AState.SIT_FACE_BACK:   ids.Add(11); weights.Add(3); ids.Add(12); weights.Add(2); ids.Add(13); weights.Add(1); break;
            
            case AState.TURN_AROUND:  ids.Add(0); weights.Add(1);  break;
            case AState.PLOP_BACK:    ids.Add(14); weights.Add(1);  break;
            case AState.LAY_BACK:     ids.Add(14); weights.Add(1);  ids.Add(15); weights.Add(1);  break;
            // LAY_SLEEP lists only itself, so once reached the cat stays asleep.
            case AState.LAY_SLEEP:    ids.Add(15); weights.Add(1);  break;
        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
