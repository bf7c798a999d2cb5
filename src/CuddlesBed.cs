/*
 * Drives the bed cat's grooming loop. Each state entry picks a weighted follow-up from the table
 * for the Inspector-set state and writes it to nextAnimation. Ids match AState's order (BLINK 0 to
 * SLEEP 5).
 */
using System.Collections.Generic;
using UnityEngine;

public class CuddlesBed : StateMachineBehaviour
{
    public enum AState
    {
        BLINK,
        CLEAN,
        CLEAN_TO_LICK,
        LICK,
        LICK_TO_CLEAN,
        SLEEP
    };
    public AState state = AState.BLINK;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        List<int> ids = new List<int>(); List<int> weights = new List<int>();

        switch (state)
        {
            // The weights 8, 1, 3 sum to 12. BLINK repeats 8 in 12, starts cleaning (1) 3 in 12,
            // and falls asleep (5) 1 in 12.
            case AState.BLINK: ids.Add(0); weights.Add(8); ids.Add(5); weights.Add(1); ids.Add(1); weights.Add(3); break;
            case AState.CLEAN: ids.Add(1); weights.Add(2); ids.Add(2); weights.Add(1); break;
            case AState.CLEAN_TO_LICK: ids.Add(3); weights.Add(1); break;
            case AState.LICK: ids.Add(3); weights.Add(2); ids.Add(4); weights.Add(1); break;
            case AState.LICK_TO_CLEAN: ids.Add(1); weights.Add(1); break;
            // SLEEP lists only itself, so the cat stays asleep once it is reached.
            case AState.SLEEP: ids.Add(5); weights.Add(1); break;

        }

        int index = Util.PickTransition(ids, weights);
        animator.SetInteger("nextAnimation", index);
    }
}
