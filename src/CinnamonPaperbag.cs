/*
 * Drives this cat's paper-bag play. Util.PickTransition chooses from the weighted table for the
 * Inspector-set state, and the result goes to nextAnimation. The enum names match BrowniePaperbag,
 * but without the laying states the ids from CRAWLING onward sit lower, so tables cannot be copied
 * between the two.
 */
using System.Collections.Generic;
using UnityEngine;

public class CinnamonPaperbag : StateMachineBehaviour
{
    public enum AState
    {
        STANDING,
        PEEKING_OUT,
        HEAD_OUT,
        HEAD_IN,
        OUT_BLINKING,
        FALLING,
        CRAWLING,
        INSIDE_BLINKING,
        TURNING_AROUND,
        MOVING_TAIL
    };
    public AState state = AState.STANDING;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            case AState.STANDING: ids.Add(0); weights.Add(3); ids.Add(1); weights.Add(1); break;
            // The weights 3, 2, 1 sum to 6. PEEKING_OUT stays half the time, drops back to
            // STANDING (0) 2 in 6, or puts its head out (2) 1 in 6.
            case AState.PEEKING_OUT: ids.Add(1); weights.Add(3); ids.Add(0); weights.Add(2); ids.Add(2); weights.Add(1);  break;
            case AState.HEAD_OUT: ids.Add(4); weights.Add(1);  break;
            case AState.HEAD_IN: ids.Add(1); weights.Add(1);  break;
            // FALLING (5), picked 1 in 7, is the only entry to the one-way chain of FALLING and
            // CRAWLING.
            case AState.OUT_BLINKING: ids.Add(4); weights.Add(4); ids.Add(3); weights.Add(2); ids.Add(5); weights.Add(1);  break;
            case AState.FALLING: ids.Add(6); weights.Add(1);  break;
            case AState.CRAWLING: ids.Add(7); weights.Add(1);  break;
            case AState.INSIDE_BLINKING: ids.Add(7); weights.Add(4); ids.Add(8); weights.Add(1); break;
            case AState.TURNING_AROUND: ids.Add(9); weights.Add(1); break;
            // MOVING_TAIL lists only itself, so once reached it repeats on every later entry.
            case AState.MOVING_TAIL: ids.Add(9); weights.Add(1); break;           

        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
