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

        List<int> Ids = new List<int>(); List<int> ws = new List<int>();

        switch (state)
        {
            // The weights 8, 1, 3 sum to 12. BLINK repeats 8 in 12, starts cleaning (1) 3 in 12,
            // and falls asleep (5) 1 in 12.
            case AState.BLINK: Ids.Add(0); ws.Add(8); Ids.Add(5); ws.Add(1); Ids.Add(1); ws.Add(3); break;
            case AState.CLEAN: Ids.Add(1); ws.Add(2); Ids.Add(2); ws.Add(1); break;
            case AState.CLEAN_TO_LICK: Ids.Add(3); ws.Add(1); break;
            case AState.LICK: Ids.Add(3); ws.Add(2); Ids.Add(4); ws.Add(1); break;
            case AState.LICK_TO_CLEAN: Ids.Add(1); ws.Add(1); break;
            // SLEEP lists only itself, so the cat stays asleep once it is reached.
            case AState.SLEEP: Ids.Add(5); ws.Add(1); break;

        }

        int index = Util.PickTransition(Ids, ws);
        animator.SetInteger("nextAnimation", index);
    }
}
