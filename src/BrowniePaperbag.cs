/*
 * Drives the cat in and around the paper bag. Each state entry takes the weighted candidates for
 * the Inspector-set state and lets Util.PickTransition choose, and the result goes to
 * nextAnimation. Ids match AState's order, from STANDING 0 to MOVING_TAIL 11.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrowniePaperbag : StateMachineBehaviour
{
    public enum AState
    {
        STANDING,
        PEEKING_OUT,
        HEAD_OUT,
        HEAD_IN,
        OUT_BLINKING,
        FALLING,
        LAYING,
        CRAWLING,
        INSIDE_BLINKING,
        TURNING_AROUND,
        LAYIN,
        MOVING_TAIL
    };
    public AState state = AState.STANDING;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            case AState.STANDING: Ids.Add(0); ws.Add(3); Ids.Add(1); ws.Add(1); break;
            // PEEKING_OUT stays 3 times in 5 and otherwise goes back to STANDING (0) or out to
            // HEAD_OUT (2).
            case AState.PEEKING_OUT: Ids.Add(1); ws.Add(3); Ids.Add(0); ws.Add(1); Ids.Add(2); ws.Add(1); break;
            case AState.HEAD_OUT: Ids.Add(4); ws.Add(1); break;
            case AState.HEAD_IN: Ids.Add(1); ws.Add(1); break;
            // The weights 4, 1, 1 make FALLING (5) a 1-in-6 pick, and it is the only entry to the
            // one-way chain of FALLING, LAYING and CRAWLING.
            case AState.OUT_BLINKING: Ids.Add(4); ws.Add(4); Ids.Add(3); ws.Add(1); Ids.Add(5); ws.Add(1);  break;
            case AState.FALLING: Ids.Add(6); ws.Add(1); break;
            case AState.LAYING: Ids.Add(7); ws.Add(1); break;
            case AState.CRAWLING: Ids.Add(8); ws.Add(1); break;
            case AState.INSIDE_BLINKING: Ids.Add(8); ws.Add(4);  Ids.Add(9); ws.Add(1); break;
            // Id 11 is listed first but weighted 1, so LAYIN (10) wins 3 times in 4.
            case AState.TURNING_AROUND: Ids.Add(11); ws.Add(1);  Ids.Add(10); ws.Add(3); break;
            case AState.LAYIN: Ids.Add(10); ws.Add(2); Ids.Add(11); ws.Add(1); break;
            // MOVING_TAIL lists only itself, so once it is reached every later entry keeps it
            // there.
            case AState.MOVING_TAIL: Ids.Add(11); ws.Add(1); break;
        }
                 
        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
