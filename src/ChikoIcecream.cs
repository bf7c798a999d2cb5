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
        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            case AState.SIT: Ids.Add(0); ws.Add(2); Ids.Add(1); ws.Add(1);  break;
            case AState.FACE_DOWN: Ids.Add(2); ws.Add(1);  break;
            // Of total weight 6, LICK repeats 3 times, finishes (4) 2 times and bites (3) once.
            case AState.LICK: Ids.Add(3); ws.Add(1); Ids.Add(2); ws.Add(3); Ids.Add(4); ws.Add(2); break;
            case AState.BITE: Ids.Add(4); ws.Add(1); break;
            case AState.FACE_DOWN_BACK: Ids.Add(5); ws.Add(2); Ids.Add(7); ws.Add(1);  break;
            // SIT_BACK stays 5 times in 7 and licks its nose (6) 2 times in 7.
            case AState.SIT_BACK: Ids.Add(6); ws.Add(2); Ids.Add(5); ws.Add(5); break;
            case AState.LICK_NOSE: Ids.Add(0); ws.Add(3); Ids.Add(7); ws.Add(1); break;
            // BRAIN_FREEZE, reachable from FACE_DOWN_BACK and LICK_NOSE, always returns to SIT.
            case AState.BRAIN_FREEZE: Ids.Add(0); ws.Add(1); break;  
        }
        
        

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
