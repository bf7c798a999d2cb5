/*
 * Picks the cat's next water-minigame animation each time the Animator enters a state that carries
 * this behaviour. The state field, set per Animator state in the Inspector, selects one fixed
 * table of candidate ids and paired weights. Util.PickTransition chooses from that table, and its
 * result is written to the Animator's nextAnimation integer.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeastWater : StateMachineBehaviour
{
    /// <summary>
    /// The ids in the tables match these values' declaration order (BLINK 0 to UP 5). Unity stores
    /// the serialized state field as the enum's integer, so inserting or reordering values shifts
    /// both the Inspector choices and the meaning of every id.
    /// </summary>
    public enum AState
    {
        BLINK,
        TAIL,
        SWIM,
        DOWN,
        DRINK,
        UP
    };
    public AState state = AState.BLINK;
   
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            // The weights 7, 3, 1, 1 sum to 12, so BLINK repeats itself 7 times in 12.
            case AState.BLINK: Ids.Add(0); ws.Add(7); Ids.Add(1); ws.Add(3); Ids.Add(2); ws.Add(1); Ids.Add(3); ws.Add(1); break;
            case AState.TAIL:  Ids.Add(0); ws.Add(2); Ids.Add(1); ws.Add(1);  break;
            case AState.SWIM: Ids.Add(0); ws.Add(3); Ids.Add(2); ws.Add(1); break;
            // DOWN has a single candidate, so it always hands over to DRINK (4).
            case AState.DOWN: Ids.Add(4); ws.Add(1);  break;
            case AState.DRINK: Ids.Add(4); ws.Add(1); Ids.Add(5); ws.Add(1); break;
            case AState.UP: Ids.Add(0); ws.Add(1); break;
        }
                 
        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
