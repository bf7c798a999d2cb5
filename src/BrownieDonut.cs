/*
 * Sequences the donut-eating cat. Each state entry picks a weighted follow-up from the table for
 * the Inspector-set state and sends it to nextAnimation. Following the ids, which match AState's
 * order, the path runs from the new-donut states through the chewing loop, then AFTER_EAT,
 * SWALLOWHOLE, CHEW_CHEW, ARMS_DOWN and RELAX_BLINK, and GET_DONUT restarts at SIT_NEW (0).
 */
using System.Collections.Generic;
using UnityEngine;

public class BrownieDonut : StateMachineBehaviour
{
    public enum AState
    {
        SIT_NEW,
        LEG_SWING_NEW,
        EAT_NEW,
        CHEW,
        EAT,
        SIT,
        LEG_SWING,
        AFTER_EAT,
        SWALLOWHOLE,
        CHEW_CHEW,
        ARMS_DOWN,
        RELAX_BLINK,
        GET_DONUT
    };
    public AState state = AState.SIT_NEW;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // Of 6 total weight, SIT_NEW stays 3, swings its legs 2 and starts eating (2) 1.
            case AState.SIT_NEW: ids.Add(0); weights.Add(3); ids.Add(1); weights.Add(2); ids.Add(2); weights.Add(1); break;
            case AState.LEG_SWING_NEW: ids.Add(1); weights.Add(2); ids.Add(2); weights.Add(1); break;
            case AState.EAT_NEW: ids.Add(3); weights.Add(1); break;
            // The weights 4, 1, 2, 1 sum to 8. CHEW repeats half the time, and AFTER_EAT (7),
            // picked 1 in 8, is the only way on towards swallowing.
            case AState.CHEW: ids.Add(3); weights.Add(4); ids.Add(5); weights.Add(1); ids.Add(4); weights.Add(2); ids.Add(7); weights.Add(1); break;
            case AState.EAT: ids.Add(3); weights.Add(1); break;
            case AState.SIT: ids.Add(5); weights.Add(2); ids.Add(6); weights.Add(1);  break;
            case AState.LEG_SWING: ids.Add(6); weights.Add(2); ids.Add(4); weights.Add(1);  break;
            case AState.AFTER_EAT: ids.Add(7); weights.Add(2); ids.Add(8); weights.Add(1);  break;
            case AState.SWALLOWHOLE: ids.Add(9); weights.Add(1); break;
            case AState.CHEW_CHEW: ids.Add(9); weights.Add(4); ids.Add(10); weights.Add(1); break;
            case AState.ARMS_DOWN: ids.Add(11); weights.Add(1); break;
            // GET_DONUT (12) comes 1 time in 4 here and is the only route back to the start of the
            // cycle.
            case AState.RELAX_BLINK: ids.Add(11); weights.Add(3); ids.Add(12); weights.Add(1); break;
            case AState.GET_DONUT: ids.Add(0); weights.Add(1); break;
  }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
