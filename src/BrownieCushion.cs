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

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // The weights 5, 2, 2, 1, 2 sum to 12. BLINK repeats 5 times in 12 and reaches LAY (6)
            // only 1 time in 12, and it is the only state that leads into the lying branch.
            case AState.BLINK: ids.Add(0); weights.Add(5); ids.Add(2); weights.Add(2); ids.Add(5); weights.Add(2); ids.Add(6); weights.Add(1); ids.Add(1); weights.Add(2); break;
            case AState.TAIL: ids.Add(1); weights.Add(1); ids.Add(0); weights.Add(2); break;
            case AState.START_LICK: ids.Add(3); weights.Add(1);  break;
            case AState.LICK: ids.Add(3); weights.Add(1); ids.Add(4); weights.Add(1); break;
            case AState.AFTER_LICK: ids.Add(0); weights.Add(1); break;
            case AState.NOSE_LICK: ids.Add(0); weights.Add(1); break;
            case AState.LAY: ids.Add(7); weights.Add(1); break;
            // LAY_BLINK is the only exit from the lying loop, through GET_UP (9) at 1 in 5. SLEEP
            // only cycles between 8 and 7.
            case AState.LAY_BLINK: ids.Add(7); weights.Add(3);  ids.Add(9); weights.Add(1);  ids.Add(8); weights.Add(1); break;
            case AState.SLEEP:  ids.Add(8); weights.Add(2); ids.Add(7); weights.Add(1); break;
            case AState.GET_UP:  ids.Add(0); weights.Add(1); break;
        }
                 
        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
