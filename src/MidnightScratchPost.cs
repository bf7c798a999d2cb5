/*
 * Drives one cat at a scratch post through two stages. On the ground it stands and scratches with
 * cheeks or claws. After JUMPING_UP it blinks, lies down and plays with a ball. Each state on
 * entry lists weighted successors, Util.PickTransition chooses one, and the member's position goes
 * into nextAnimation. The ground stage can reach the lying stage only through JUMPING_UP, and no
 * later state lists a ground state, so the jump is one-way. Scratching and ball play each use a
 * start, loop, end triple.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MidnightScratchPost : StateMachineBehaviour
{
    /// <summary>
    /// Selects the case below; an unset field is 0, STANDING.
    /// </summary>
    public AState state;
    
    /// <summary>
    /// There are 14 members, so values 0 to 13 can be written. Inserting one shifts every later
    /// number.
    /// </summary>
    public enum AState
    {
        STANDING,
        START_SCRATCHING_CHEEKS,
        SCRATCHING_CHEEKS,
        END_SCRATCHING_CHEEKS,
        START_SCRATCHING_CLAWS,
        SCRATCHING_CLAWS,
        END_SCRATCHING_CLAWS,
        JUMPING_UP,
        UP_BLINKING,
        LAYING_DOWN,
        BLINKING_LAYING_DOWN,
        START_PLAYING_WITH_BALL,
        PLAYING_WITH_BALL,
        END_PLAYING_WITH_BALL,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var states = new List<int>();
        var weights = new List<int>();

        switch (state)
        {
            // Weights total 12: STANDING keeps 7, each scratch start has 2, and JUMPING_UP has 1.
            case AState.STANDING:
                states.Add((int)AState.START_SCRATCHING_CHEEKS);    weights.Add(2);
                states.Add((int)AState.START_SCRATCHING_CLAWS);     weights.Add(2);
                states.Add((int)AState.STANDING);                   weights.Add(7);
                states.Add((int)AState.JUMPING_UP);                 weights.Add(1);

                break;
            case AState.START_SCRATCHING_CHEEKS:
                states.Add((int)AState.SCRATCHING_CHEEKS);          weights.Add(1);

                break;
            case AState.SCRATCHING_CHEEKS:
                // 5 of 6 shares keep scratching the cheeks.
                states.Add((int)AState.SCRATCHING_CHEEKS);          weights.Add(5);
                states.Add((int)AState.END_SCRATCHING_CHEEKS);      weights.Add(1);

                break;
            // Weights total 8. Restarting the cheeks (1) is less likely than STANDING or switching
            // to claws (3 each), and JUMPING_UP has 1.
            case AState.END_SCRATCHING_CHEEKS:
                states.Add((int)AState.START_SCRATCHING_CHEEKS);    weights.Add(1);
                states.Add((int)AState.STANDING);                   weights.Add(3);
                states.Add((int)AState.START_SCRATCHING_CLAWS);     weights.Add(3);
                states.Add((int)AState.JUMPING_UP);                 weights.Add(1);

                break;
            case AState.START_SCRATCHING_CLAWS:
                states.Add((int)AState.SCRATCHING_CLAWS);           weights.Add(1);

                break;
            case AState.SCRATCHING_CLAWS:
                // 4 of 5 shares keep scratching the claws.
                states.Add((int)AState.SCRATCHING_CLAWS);           weights.Add(4);
                states.Add((int)AState.END_SCRATCHING_CLAWS);       weights.Add(1);

                break;
            case AState.END_SCRATCHING_CLAWS:
                // Weights total 9. This is the likeliest way up: JUMPING_UP has 2 shares here
                // against 1 in STANDING's list.
                states.Add((int)AState.STANDING);                   weights.Add(3);
                states.Add((int)AState.START_SCRATCHING_CHEEKS);    weights.Add(3);
                states.Add((int)AState.START_SCRATCHING_CLAWS);     weights.Add(1);
                states.Add((int)AState.JUMPING_UP);                 weights.Add(2);

                break;
            // From here every state leads only to the lying stage.
            case AState.JUMPING_UP:
                states.Add((int)AState.UP_BLINKING);                weights.Add(1);

                break;
            case AState.UP_BLINKING:
                // UP_BLINKING repeats with 5 of 6 shares before LAYING_DOWN.
                states.Add((int)AState.UP_BLINKING);                weights.Add(5);
                states.Add((int)AState.LAYING_DOWN);                weights.Add(1);

                break;
            case AState.LAYING_DOWN:
                states.Add((int)AState.BLINKING_LAYING_DOWN);       weights.Add(1);

                break;
            case AState.BLINKING_LAYING_DOWN:
                // Lying and blinking holds 6 of 7 shares; the remaining share starts ball play.
                states.Add((int)AState.BLINKING_LAYING_DOWN);       weights.Add(6);
                states.Add((int)AState.START_PLAYING_WITH_BALL);    weights.Add(1);

                break;
            case AState.START_PLAYING_WITH_BALL:
                states.Add((int)AState.PLAYING_WITH_BALL);          weights.Add(1);
                break;
            case AState.PLAYING_WITH_BALL:
                // 8 of 9 shares keep playing, so the loop runs on average nine times before the
                // end clip.
                states.Add((int)AState.PLAYING_WITH_BALL);          weights.Add(8);
                states.Add((int)AState.END_PLAYING_WITH_BALL);      weights.Add(1);
                break;
            case AState.END_PLAYING_WITH_BALL:
                // Weights 1 and 3: a quarter of the time play restarts at once.
                states.Add((int)AState.START_PLAYING_WITH_BALL);    weights.Add(1);
                states.Add((int)AState.BLINKING_LAYING_DOWN);       weights.Add(3);

                break;
        }
        
        var nextState = Util.PickTransition(states, weights);
        // The value is the member's position, for example PLAYING_WITH_BALL is 12.
        animator.SetInteger("nextAnimation", nextState);
    }
}
