/*
 * Sequences the tuna-eating cat, from sitting through eating, chewing and face cleaning. Each
 * state entry picks a weighted follow-up from the table for the Inspector-set state and writes it
 * to nextAnimation. Ids follow AState's order (SIT 0 to FACE_CLEAN 8).
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonsTuna : StateMachineBehaviour
{
    public enum AState
    {
        SIT,
        FACE_DOWN,
        EAT,
        FACE_DOWN_BACK,
        CHEW,
        AFTER_EAT,
        LICK_NOSE,
        AFTER_LICK,
        FACE_CLEAN
    };
    public AState state = AState.SIT;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            case AState.SIT: Ids.Add(0); ws.Add(2); Ids.Add(1); ws.Add(1); break;
            case AState.FACE_DOWN: Ids.Add(2); ws.Add(1); break;
            case AState.EAT: Ids.Add(2); ws.Add(2); Ids.Add(3); ws.Add(1); break;
            case AState.FACE_DOWN_BACK: Ids.Add(4); ws.Add(1); break;
            case AState.CHEW: Ids.Add(4); ws.Add(1); Ids.Add(5); ws.Add(1); break;
            // The weights 4, 1, 2 sum to 7. AFTER_EAT stays 4 in 7, goes back to FACE_DOWN (1) 1
            // in 7, or licks its nose (6) 2 in 7.
            case AState.AFTER_EAT: Ids.Add(5); ws.Add(4); Ids.Add(1); ws.Add(1); Ids.Add(6); ws.Add(2); break;
            case AState.LICK_NOSE: Ids.Add(7); ws.Add(1); break;
            // AFTER_LICK stays 4 in 7, cleans its face (8) 1 in 7, or returns to FACE_DOWN (1) 2
            // in 7.
            case AState.AFTER_LICK: Ids.Add(7); ws.Add(4); Ids.Add(8); ws.Add(1); Ids.Add(1); ws.Add(2); break;
            case AState.FACE_CLEAN: Ids.Add(0); ws.Add(1); break;


        }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
