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

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            // Of 6 total weight, SIT_NEW stays 3, swings its legs 2 and starts eating (2) 1.
            case AState.SIT_NEW: Ids.Add(0); ws.Add(3); Ids.Add(1); ws.Add(2); Ids.Add(2); ws.Add(1); break;
            case AState.LEG_SWING_NEW: Ids.Add(1); ws.Add(2); Ids.Add(2); ws.Add(1); break;
            case AState.EAT_NEW: Ids.Add(3); ws.Add(1); break;
            // The weights 4, 1, 2, 1 sum to 8. CHEW repeats half the time, and AFTER_EAT (7),
            // picked 1 in 8, is the only way on towards swallowing.
            case AState.CHEW: Ids.Add(3); ws.Add(4); Ids.Add(5); ws.Add(1); Ids.Add(4); ws.Add(2); Ids.Add(7); ws.Add(1); break;
            case AState.EAT: Ids.Add(3); ws.Add(1); break;
            case AState.SIT: Ids.Add(5); ws.Add(2); Ids.Add(6); ws.Add(1);  break;
            case AState.LEG_SWING: Ids.Add(6); ws.Add(2); Ids.Add(4); ws.Add(1);  break;
            case AState.AFTER_EAT: Ids.Add(7); ws.Add(2); Ids.Add(8); ws.Add(1);  break;
            case AState.SWALLOWHOLE: Ids.Add(9); ws.Add(1); break;
            case AState.CHEW_CHEW: Ids.Add(9); ws.Add(4); Ids.Add(10); ws.Add(1); break;
            case AState.ARMS_DOWN: Ids.Add(11); ws.Add(1); break;
            // GET_DONUT (12) comes 1 time in 4 here and is the only route back to the start of the
            // cycle.
            case AState.RELAX_BLINK: Ids.Add(11); ws.Add(3); Ids.Add(12); ws.Add(1); break;
            case AState.GET_DONUT: Ids.Add(0); ws.Add(1); break;
  }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
