/*
 * Drives the donut cat's idle and eating states. Each entry chooses, by weight, from the table for
 * the Inspector-set state and sends the result to nextAnimation. Ids follow AState's order (BLINK
 * 0 to LOOKAROUND 7), and every side action returns to BLINK.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChieffluffumsDonut : StateMachineBehaviour
{
    public enum AState
    {
        BLINK,
        TAIL,
        EAT,
        CHEW,
        EATAFTERCHEW,
        PUTBACKDONUT,
        DRINK,
        LOOKAROUND
    };
    public AState state = AState.BLINK;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // All five candidates carry weight 1, so each is picked 1 time in 5. This is the only
            // state that starts EAT, DRINK or LOOKAROUND.
            case AState.BLINK: ids.Add(0); weights.Add(1); ids.Add(1); weights.Add(1); ids.Add(2); weights.Add(1); ids.Add(6); weights.Add(1); ids.Add(7); weights.Add(1);  break;
            case AState.TAIL: ids.Add(0); weights.Add(1); ids.Add(1); weights.Add(1);  break;
            case AState.EAT: ids.Add(3); weights.Add(1); break;
            // CHEW repeats, eats again (4) or puts the donut back (5), each 1 time in 3.
            case AState.CHEW: ids.Add(3); weights.Add(1); ids.Add(5); weights.Add(1); ids.Add(4); weights.Add(1); break;
            case AState.EATAFTERCHEW: ids.Add(3); weights.Add(1); break;
            case AState.PUTBACKDONUT: ids.Add(0); weights.Add(1); break;
            case AState.DRINK:  ids.Add(0); weights.Add(1); break;
            case AState.LOOKAROUND: ids.Add(0); weights.Add(1); break;
        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
