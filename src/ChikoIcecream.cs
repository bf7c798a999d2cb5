/*
 * Sequences the ice-cream cat from sitting to licking, biting and back. Util.PickTransition
 * chooses from the table for the Inspector-set state, and the result goes to nextAnimation. Ids
 * match AState's order (SIT 0 to BRAIN_FREEZE 7).
 */
using System.Collections.Generic;
using UnityEngine;

public class ChikoIcecream : StateMachineBehaviour
{
    public enum AState
    {
        SIT,
        FACE_DOWN,
        LICK,
        BITE,
        FACE_DOWN_BACK,
        SIT_BACK,
        LICK_NOSE,
        BRAIN_FREEZE
    };
    public AState state = AState.SIT;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            case AState.SIT: ids.Add(0); weights.Add(2); ids.Add(1); weights.Add(1);  break;
            case AState.FACE_DOWN: ids.Add(2); weights.Add(1);  break;
            // Of total weight 6, LICK repeats 3 times, finishes (4) 2 times and bites (3) once.
            case AState.LICK: ids.Add(3); weights.Add(1); ids.Add(2); weights.Add(3); ids.Add(4); weights.Add(2); break;
            case AState.BITE: ids.Add(4); weights.Add(1); break;
            case AState.FACE_DOWN_BACK: ids.Add(5); weights.Add(2); ids.Add(7); weights.Add(1);  break;
            // SIT_BACK stays 5 times in 7 and licks its nose (6) 2 times in 7.
            case AState.SIT_BACK: ids.Add(6); weights.Add(2); ids.Add(5); weights.Add(5); break;
            case AState.LICK_NOSE: ids.Add(0); weights.Add(3); ids.Add(7); weights.Add(1); break;
            // BRAIN_FREEZE, reachable from FACE_DOWN_BACK and LICK_NOSE, always returns to SIT.
            case AState.BRAIN_FREEZE: ids.Add(0); weights.Add(1); break;  
        }
        
        

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
