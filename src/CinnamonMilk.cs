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

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // DRINK continues 2 times in 3 and lifts its head (1) 1 in 3.
            case AState.DRINK: ids.Add(0); weights.Add(2); ids.Add(1); weights.Add(1); break;
            case AState.UP: ids.Add(2); weights.Add(1); ids.Add(3); weights.Add(1); break;
            // The weights 7, 2, 2, 1 sum to 12. BLINK repeats 7 in 12 and goes back to drinking
            // (4) only 1 in 12.
            case AState.BLINK: ids.Add(2); weights.Add(7); ids.Add(3); weights.Add(2); ids.Add(5); weights.Add(2); ids.Add(4); weights.Add(1);  break;
            case AState.LICK: ids.Add(2); weights.Add(1); break;
            case AState.BACK_TO_DRINK: ids.Add(0); weights.Add(1);  break;
            case AState.DIP: ids.Add(6); weights.Add(1); break;
            // LICK_PAW repeats or returns to BLINK (2) with equal weight.
            case AState.LICK_PAW: ids.Add(6); weights.Add(1); ids.Add(2); weights.Add(1); break;
        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
