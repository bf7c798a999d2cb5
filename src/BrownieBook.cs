/*
 * Keeps the book-minigame cat sleeping: SLEEP is the only state and offers only id 0 with weight
 * 1, so every entry passes that single candidate through Util.PickTransition to nextAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrownieBook : StateMachineBehaviour
{
    public enum AState
    {
        SLEEP
    };
    public AState state = AState.SLEEP;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            case AState.SLEEP: ids.Add(0); weights.Add(1);  break;  

        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
