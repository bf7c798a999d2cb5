/*
 * Picks the whack-a-mouse pet's next position on each animator state entry. The state set in the
 * inspector selects a case, the case lists five weighted targets, and the target drawn by
 * Util.PickTransition is written to the Animator's nextAnimation integer. Every case offers all
 * five targets, so any position can follow any other.
 */
using System.Collections.Generic;
using UnityEngine;

public class Kingwhackamouse : StateMachineBehaviour {
	public enum AState {
		STAND,
		FIRST,
		SECOND,
		THIRD,
		FOURTH
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 2, 1, 1, 1 and 1 total 6, so target 0 takes two of six shares and each position
		// target takes one.
		case AState.STAND:
			//50% back to standing
			transitions.Add(0);intervals.Add(2);
			//10% first position
			transitions.Add(1);intervals.Add(1);
			//10% second position
			transitions.Add(2);intervals.Add(1);
			//10% third position
			transitions.Add(3);intervals.Add(1);
			//10% fourth position
			transitions.Add(4);intervals.Add(1);
			break;
		// FIRST through FOURTH build the same five-entry list with weights 1, 2, 2, 2 and 2
		// totalling 9. Target 0 gets one share in nine and each of targets 1 to 4 gets two in
		// nine, whichever position the pet is in.
		case AState.FIRST:
			//20% standing back up
			transitions.Add(0);intervals.Add(1);
			//20% stay in first position
			transitions.Add(1);intervals.Add(2);
			//20% second position
			transitions.Add(2);intervals.Add(2);
			//20% third position
			transitions.Add(3);intervals.Add(2);
			//20% fourth position
			transitions.Add(4);intervals.Add(2);
			break;
		case AState.SECOND:
			//20% standing back up
			transitions.Add(0);intervals.Add(1);
			//20% first position
			transitions.Add(1);intervals.Add(2);
			//20% stay in second position
			transitions.Add(2);intervals.Add(2);
			//20% third position
			transitions.Add(3);intervals.Add(2);
			//20% fourth position
			transitions.Add(4);intervals.Add(2);
			break;
		case AState.THIRD:
			//20% standing back up
			transitions.Add(0);intervals.Add(1);
			//20% first position
			transitions.Add(1);intervals.Add(2);
			//20% second position
			transitions.Add(2);intervals.Add(2);
			//20% stay in third position
			transitions.Add(3);intervals.Add(2);
			//20% fourth position
			transitions.Add(4);intervals.Add(2);
			break;
		case AState.FOURTH:
			//20% standing back up
			transitions.Add(0);intervals.Add(1);
			//20% first position
			transitions.Add(1);intervals.Add(2);
			//20% second position
			transitions.Add(2);intervals.Add(2);
			//20% third position
			transitions.Add(3);intervals.Add(2);
			//20% stay in fourth position
			transitions.Add(4);intervals.Add(2);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);
		animator.SetInteger("nextAnimation", next);
	}
}
