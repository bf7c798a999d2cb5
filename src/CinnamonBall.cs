/*
 * Loops the ball-playing cat. Each state entry picks a weighted follow-up from the table for the
 * Inspector-set state and writes it to nextAnimation. Ids follow AState's order (LIFTING_BALL 0 to
 * DROPPING_BALL 5), and dropping always leads back to lifting.
 */
using System.Collections.Generic;
using UnityEngine;

public class CinnamonBall : StateMachineBehaviour
{
    public enum AState
    {
        LIFTING_BALL,
        BOUNCING_BALL,
        BITING_BALL,
        CHEWING_BALL,
        RELEASING_BALL,
        DROPPING_BALL
    };
    public AState state = AState.LIFTING_BALL;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // LIFTING_BALL and BOUNCING_BALL share the same table, and neither lists id 0, so
            // lifting is never repeated directly.
            case AState.LIFTING_BALL: ids.Add(1); weights.Add(5); ids.Add(2); weights.Add(3); ids.Add(5); weights.Add(1);  break;
            case AState.BOUNCING_BALL: ids.Add(1); weights.Add(5); ids.Add(2); weights.Add(3); ids.Add(5); weights.Add(1);  break;
            case AState.BITING_BALL: ids.Add(3); weights.Add(4); ids.Add(4); weights.Add(1); break;
            // At weights 8 and 1, chewing continues 8 times in 9 before the ball is released (4).
            case AState.CHEWING_BALL: ids.Add(3); weights.Add(8); ids.Add(4); weights.Add(1); break;
            case AState.RELEASING_BALL: ids.Add(2); weights.Add(2); ids.Add(1); weights.Add(7); ids.Add(5); weights.Add(1); break;
            case AState.DROPPING_BALL: ids.Add(0); weights.Add(1); break;
        }

        int index = Util.PickTransition(ids, weights);
        // Logs when the returned value is above 5, the highest id any table here contains.
        if (index > 5)
            Debug.Log("Tester ERRORROROR");
        animator.SetInteger("nextAnimation", index);
    }
}
