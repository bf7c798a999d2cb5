/*
 * Loops the hula-hoop cat: HULAHOOPING mostly repeats, and a drop is followed by a pick-up and a
 * return to hooping. Ids follow AState's order and are sent to nextAnimation via
 * Util.PickTransition.
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonsHulahoop : StateMachineBehaviour
{
    public enum AState
    {
        HULAHOOPING,
        HULAHOOP_FALLING_DOWN,
        PICKING_UP_HULAHOOP
    };
    public AState state = AState.HULAHOOPING;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // With weights 9 and 1, the hoop falls (1) about once in 10 loops.
            case AState.HULAHOOPING: ids.Add(0); weights.Add(9); ids.Add(1); weights.Add(1);  break;
            case AState.HULAHOOP_FALLING_DOWN: ids.Add(2); weights.Add(1); break;
            case AState.PICKING_UP_HULAHOOP: ids.Add(0); weights.Add(1); break;  

        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
