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

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            case AState.SLEEP: Ids.Add(0); ws.Add(1);  break;  

        }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
