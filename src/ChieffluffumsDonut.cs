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

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            // All five candidates carry weight 1, so each is picked 1 time in 5. This is the only
            // state that starts EAT, DRINK or LOOKAROUND.
            case AState.BLINK: Ids.Add(0); ws.Add(1); Ids.Add(1); ws.Add(1); Ids.Add(2); ws.Add(1); Ids.Add(6); ws.Add(1); Ids.Add(7); ws.Add(1);  break;
            case AState.TAIL: Ids.Add(0); ws.Add(1); Ids.Add(1); ws.Add(1);  break;
            case AState.EAT: Ids.Add(3); ws.Add(1); break;
            // CHEW repeats, eats again (4) or puts the donut back (5), each 1 time in 3.
            case AState.CHEW: Ids.Add(3); ws.Add(1); Ids.Add(5); ws.Add(1); Ids.Add(4); ws.Add(1); break;
            case AState.EATAFTERCHEW: Ids.Add(3); ws.Add(1); break;
            case AState.PUTBACKDONUT: Ids.Add(0); ws.Add(1); break;
            case AState.DRINK:  Ids.Add(0); ws.Add(1); break;
            case AState.LOOKAROUND: Ids.Add(0); ws.Add(1); break;
        }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
