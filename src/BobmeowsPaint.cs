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
        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            // The ids follow AState's order (PAINT 0 to BRUSH 4). PAINT repeats with weight 5 of
            // 7.
            case AState.PAINT: Ids.Add(0); ws.Add(5); Ids.Add(1); ws.Add(1); Ids.Add(2); ws.Add(1); break;
            case AState.HAPPY: Ids.Add(0); ws.Add(3); Ids.Add(1); ws.Add(1); Ids.Add(2); ws.Add(2); break;
            case AState.STEPBACK: Ids.Add(3); ws.Add(1); break;
            // BLINK repeats itself 5 times in 7, and BRUSH (4) and PAINT (0) each get 1 in 7.
            case AState.BLINK: Ids.Add(3); ws.Add(5); Ids.Add(4); ws.Add(1); Ids.Add(0); ws.Add(1); break;
            case AState.BRUSH: Ids.Add(0); ws.Add(5); Ids.Add(1); ws.Add(1); break;


        }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
