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

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            case AState.STANDING: ids.Add(0); weights.Add(3); ids.Add(1); weights.Add(1); break;
            // PEEKING_OUT stays 3 times in 5 and otherwise goes back to STANDING (0) or out to
            // HEAD_OUT (2).
            case AState.PEEKING_OUT: ids.Add(1); weights.Add(3); ids.Add(0); weights.Add(1); ids.Add(2); weights.Add(1); break;
            case AState.HEAD_OUT: ids.Add(4); weights.Add(1); break;
            case AState.HEAD_IN: ids.Add(1); weights.Add(1); break;
            // The weights 4, 1, 1 make FALLING (5) a 1-in-6 pick, and it is the only entry to the
            // one-way chain of FALLING, LAYING and CRAWLING.
            case AState.OUT_BLINKING: ids.Add(4); weights.Add(4); ids.Add(3); weights.Add(1); ids.Add(5); weights.Add(1);  break;
            case AState.FALLING: ids.Add(6); weights.Add(1); break;
            case AState.LAYING: ids.Add(7); weights.Add(1); break;
            case AState.CRAWLING: ids.Add(8); weights.Add(1); break;
            case AState.INSIDE_BLINKING: ids.Add(8); weights.Add(4);  ids.Add(9); weights.Add(1); break;
            // Id 11 is listed first but weighted 1, so LAYIN (10) wins 3 times in 4.
            case AState.TURNING_AROUND: ids.Add(11); weights.Add(1);  ids.Add(10); weights.Add(3); break;
            case AState.LAYIN: ids.Add(10); weights.Add(2); ids.Add(11); weights.Add(1); break;
            // MOVING_TAIL lists only itself, so once it is reached every later entry keeps it
            // there.
            case AState.MOVING_TAIL: ids.Add(11); weights.Add(1); break;
        }
                 
        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
