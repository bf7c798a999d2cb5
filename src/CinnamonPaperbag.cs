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

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            case AState.STANDING: Ids.Add(0); ws.Add(3); Ids.Add(1); ws.Add(1); break;
            // The weights 3, 2, 1 sum to 6. PEEKING_OUT stays half the time, drops back to
            // STANDING (0) 2 in 6, or puts its head out (2) 1 in 6.
            case AState.PEEKING_OUT: Ids.Add(1); ws.Add(3); Ids.Add(0); ws.Add(2); Ids.Add(2); ws.Add(1);  break;
            case AState.HEAD_OUT: Ids.Add(4); ws.Add(1);  break;
            case AState.HEAD_IN: Ids.Add(1); ws.Add(1);  break;
            // FALLING (5), picked 1 in 7, is the only entry to the one-way chain of FALLING and
            // CRAWLING.
            case AState.OUT_BLINKING: Ids.Add(4); ws.Add(4); Ids.Add(3); ws.Add(2); Ids.Add(5); ws.Add(1);  break;
            case AState.FALLING: Ids.Add(6); ws.Add(1);  break;
            case AState.CRAWLING: Ids.Add(7); ws.Add(1);  break;
            case AState.INSIDE_BLINKING: Ids.Add(7); ws.Add(4); Ids.Add(8); ws.Add(1); break;
            case AState.TURNING_AROUND: Ids.Add(9); ws.Add(1); break;
            // MOVING_TAIL lists only itself, so once reached it repeats on every later entry.
            case AState.MOVING_TAIL: Ids.Add(9); ws.Add(1); break;           

        }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
