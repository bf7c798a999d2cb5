/*
 * Chooses the cushion cat's next animation on every state entry. It takes the candidate table for
 * the Inspector-set state, lets Util.PickTransition choose, and writes the result to
 * nextAnimation. Ids follow AState's order, from BLINK 0 to GET_UP 9. Sitting, licking and lying
 * form separate loops that meet only at BLINK.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrownieCushion : StateMachineBehaviour
{
    public enum AState
    {
        BLINK,
        TAIL,
        START_LICK,
        LICK,
        AFTER_LICK,
        NOSE_LICK,
        LAY,
        LAY_BLINK,
        SLEEP,
        GET_UP
    };
    public AState state = AState.BLINK;
   
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            // The weights 5, 2, 2, 1, 2 sum to 12. BLINK repeats 5 times in 12 and reaches LAY (6)
            // only 1 time in 12, and it is the only state that leads into the lying branch.
            case AState.BLINK: Ids.Add(0); ws.Add(5); Ids.Add(2); ws.Add(2); Ids.Add(5); ws.Add(2); Ids.Add(6); ws.Add(1); Ids.Add(1); ws.Add(2); break;
            case AState.TAIL: Ids.Add(1); ws.Add(1); Ids.Add(0); ws.Add(2); break;
            case AState.START_LICK: Ids.Add(3); ws.Add(1);  break;
            case AState.LICK: Ids.Add(3); ws.Add(1); Ids.Add(4); ws.Add(1); break;
            case AState.AFTER_LICK: Ids.Add(0); ws.Add(1); break;
            case AState.NOSE_LICK: Ids.Add(0); ws.Add(1); break;
            case AState.LAY: Ids.Add(7); ws.Add(1); break;
            // LAY_BLINK is the only exit from the lying loop, through GET_UP (9) at 1 in 5. SLEEP
            // only cycles between 8 and 7.
            case AState.LAY_BLINK: Ids.Add(7); ws.Add(3);  Ids.Add(9); ws.Add(1);  Ids.Add(8); ws.Add(1); break;
            case AState.SLEEP:  Ids.Add(8); ws.Add(2); Ids.Add(7); ws.Add(1); break;
            case AState.GET_UP:  Ids.Add(0); ws.Add(1); break;
        }
                 
        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
