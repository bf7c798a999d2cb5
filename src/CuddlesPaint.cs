/*
 * Chooses the next animation each time the Animator enters one of the painting pet's states. The
 * state field, set in the inspector, selects one switch case. That case fills two parallel lists,
 * a target number and a weight for each entry. Util.PickTransition draws one target from these
 * lists, and the result is written to the Animator's nextAnimation integer. Nothing is kept
 * between calls, because both lists are rebuilt on every entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class CuddlesPaint : StateMachineBehaviour {
	public enum AState {
		PAINT,
		PREP_JUMP,
		BLINK,
		JUMP1,
		JUMP_1,
		JUMP2,
		JUMP_2,
		JUMP3,
		STAND,
		STAND_BLINK,
		LAY,
		LAY_BLINK,
		SLEEP
	}

	/// <summary>
	/// Set for each animator state in the inspector; it is the only input that decides which case
	/// runs.
	/// </summary>
	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// transitions[i] and intervals[i] describe the same choice, so each Add to one list is
		// paired with an Add to the other on the same line.
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Equal weights of 1 and 1 give each target one of two shares.
		case AState.PAINT:
			//50%: redo painting animation
			transitions.Add(0);intervals.Add(1);
			//50%: prepare to jump
			transitions.Add(1);intervals.Add(1);
			break;
		case AState.PREP_JUMP:
			//blink
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.BLINK:
			//50%: go back to painting
			transitions.Add(0);intervals.Add(1);
			//50%: first jump
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.JUMP1:
			//50%: second jump
			transitions.Add(5);intervals.Add(1);
			//50%: land from first jump
			transitions.Add(4);intervals.Add(1);
			break;
		case AState.JUMP_1:
			//50%: jump again
			transitions.Add(3);intervals.Add(1);
			//50%: go back to painting
			transitions.Add(0);intervals.Add(1);
			break;
		case AState.JUMP2:
			//50%: land from second jump
			transitions.Add(6);intervals.Add(1);
			//50%: third jump
			transitions.Add(7);intervals.Add(1);
			break;
		case AState.JUMP_2:
			//50%: second jump again
			transitions.Add(5);intervals.Add(1);
			//50%: first jump
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.JUMP3:
			//50%: first jump
			transitions.Add(3);intervals.Add(1);
			//50%: stand
			transitions.Add(8);intervals.Add(1);
			break;
		case AState.STAND:
			//go to stand blink
			transitions.Add(9);intervals.Add(1);
			break;
		case AState.STAND_BLINK:
			//stay in stand blink
			transitions.Add(9);intervals.Add(1);
			//lay down
			transitions.Add(10);intervals.Add(1);
			//jump
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.LAY:
			//go to lay blink
			transitions.Add(11);intervals.Add(1);
			break;
		case AState.LAY_BLINK:
			//50%: stay in lay blink
			transitions.Add(11);intervals.Add(1);
			//50%: go to sleep
			transitions.Add(12);intervals.Add(1);
			break;
		case AState.SLEEP:
			//stay asleep
			transitions.Add(12);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);
		animator.SetInteger("nextAnimation", next);
	}
}
