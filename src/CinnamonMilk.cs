/*
 * Drives the milk-drinking cat's loop. The table for the Inspector-set state goes through
 * Util.PickTransition into nextAnimation, and ids follow AState's order (DRINK 0 to LICK_PAW 6).
 */
using System.Collections.Generic;
using UnityEngine;

public class CinnamonMilk : StateMachineBehaviour
{
    public enum AState
    {
        DRINK,
        UP,
       BLINK,
       LICK,
       BACK_TO_DRINK,
        DIP,
        LICK_PAW
    };
    public AState state = AState.DRINK;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            // DRINK continues 2 times in 3 and lifts its head (1) 1 in 3.
            case AState.DRINK: Ids.Add(0); ws.Add(2); Ids.Add(1); ws.Add(1); break;
            case AState.UP: Ids.Add(2); ws.Add(1); Ids.Add(3); ws.Add(1); break;
            // The weights 7, 2, 2, 1 sum to 12. BLINK repeats 7 in 12 and goes back to drinking
            // (4) only 1 in 12.
            case AState.BLINK: Ids.Add(2); ws.Add(7); Ids.Add(3); ws.Add(2); Ids.Add(5); ws.Add(2); Ids.Add(4); ws.Add(1);  break;
            case AState.LICK: Ids.Add(2); ws.Add(1); break;
            case AState.BACK_TO_DRINK: Ids.Add(0); ws.Add(1);  break;
            case AState.DIP: Ids.Add(6); ws.Add(1); break;
            // LICK_PAW repeats or returns to BLINK (2) with equal weight.
            case AState.LICK_PAW: Ids.Add(6); ws.Add(1); Ids.Add(2); ws.Add(1); break;
        }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
