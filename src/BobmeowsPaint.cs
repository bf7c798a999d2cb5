/*
 * Drives the painting cat's animation loop. On each state entry, the state field selects a table
 * of candidate ids with weights, Util.PickTransition chooses one, and the choice goes to the
 * nextAnimation parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class BobmeowsPaint : StateMachineBehaviour
{
    public enum AState
    {
        PAINT,
        HAPPY,
        STEPBACK,
        BLINK,
        BRUSH
    };
    public AState state = AState.PAINT;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // The ids follow AState's order (PAINT 0 to BRUSH 4). PAINT repeats with weight 5 of
            // 7.
            case AState.PAINT: ids.Add(0); weights.Add(5); ids.Add(1); weights.Add(1); ids.Add(2); weights.Add(1); break;
            case AState.HAPPY: ids.Add(0); weights.Add(3); ids.Add(1); weights.Add(1); ids.Add(2); weights.Add(2); break;
            case AState.STEPBACK: ids.Add(3); weights.Add(1); break;
            // BLINK repeats itself 5 times in 7, and BRUSH (4) and PAINT (0) each get 1 in 7.
            case AState.BLINK: ids.Add(3); weights.Add(5); ids.Add(4); weights.Add(1); ids.Add(0); weights.Add(1); break;
            case AState.BRUSH: ids.Add(0); weights.Add(5); ids.Add(1); weights.Add(1); break;


        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
