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

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            case AState.SIT: ids.Add(0); weights.Add(2); ids.Add(1); weights.Add(1); break;
            case AState.FACE_DOWN: ids.Add(2); weights.Add(1); break;
            case AState.EAT: ids.Add(2); weights.Add(2); ids.Add(3); weights.Add(1); break;
            case AState.FACE_DOWN_BACK: ids.Add(4); weights.Add(1); break;
            case AState.CHEW: ids.Add(4); weights.Add(1); ids.Add(5); weights.Add(1); break;
            // The weights 4, 1, 2 sum to 7. AFTER_EAT stays 4 in 7, goes back to FACE_DOWN (1) 1
            // in 7, or licks its nose (6) 2 in 7.
            case AState.AFTER_EAT: ids.Add(5); weights.Add(4); ids.Add(1); weights.Add(1); ids.Add(6); weights.Add(2); break;
            case AState.LICK_NOSE: ids.Add(7); weights.Add(1); break;
            // AFTER_LICK stays 4 in 7, cleans its face (8) 1 in 7, or returns to FACE_DOWN (1) 2
            // in 7.
            case AState.AFTER_LICK: ids.Add(7); weights.Add(4); ids.Add(8); weights.Add(1); ids.Add(1); weights.Add(2); break;
            case AState.FACE_CLEAN: ids.Add(0); weights.Add(1); break;


        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
