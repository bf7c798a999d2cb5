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

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // The weights 7, 3, 1, 1 sum to 12, so BLINK repeats itself 7 times in 12.
            case AState.BLINK: ids.Add(0); weights.Add(7); ids.Add(1); weights.Add(3); ids.Add(2); weights.Add(1); ids.Add(3); weights.Add(1); break;
            case AState.TAIL:  ids.Add(0); weights.Add(2); ids.Add(1); weights.Add(1);  break;
            case AState.SWIM: ids.Add(0); weights.Add(3); ids.Add(2); weights.Add(1); break;
            // DOWN has a single candidate, so it always hands over to DRINK (4).
            case AState.DOWN: ids.Add(4); weights.Add(1);  break;
            case AState.DRINK: ids.Add(4); weights.Add(1); ids.Add(5); weights.Add(1); break;
            case AState.UP: ids.Add(0); weights.Add(1); break;
        }
                 
        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
