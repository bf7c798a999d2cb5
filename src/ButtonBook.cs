/*
 * Alternates the book cat between reading and sleeping. The table for the Inspector-set state goes
 * through Util.PickTransition into nextAnimation, and ids follow AState's order (READING 0 to
 * FALLING_ASLEEP 3).
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonBook : StateMachineBehaviour
{
    public enum AState
    {
        READING,
        WAKING_UP,
        SLEEPING,
        FALLING_ASLEEP
    };
    public AState state = AState.READING;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // READING continues 4 times in 5 and falls asleep 1 in 5.
            case AState.READING: ids.Add(0); weights.Add(4); ids.Add(3); weights.Add(1); break; 
            case AState.WAKING_UP: ids.Add(0); weights.Add(1); break;
            // At weights 9 and 1, SLEEPING wakes (1) only once in 10 entries on average.
            case AState.SLEEPING: ids.Add(2); weights.Add(9); ids.Add(1); weights.Add(1); break;
            case AState.FALLING_ASLEEP: ids.Add(2); weights.Add(1); break;
        }
                 
        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
