/*
 * Chooses the chewing pet's next animation each time the Animator enters a state. The state set in
 * the inspector picks a case, that case lists target numbers with weights, and the drawn target is
 * written to nextAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class DustyCatchews : StateMachineBehaviour {
	public enum AState {
		STANDING,
		BENDING_DOWN,
		EATING,
		GOING_BACK_TO_STANDING,
		CHEWING,
		SWALLOWING
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 3 and 1 total 4, so staying standing takes three of four shares.
		case AState.STANDING:
			//30% stay standing
			transitions.Add(0);intervals.Add(3);
			//10% go to chewing cuddles
			transitions.Add(1);intervals.Add(1);
			break;
		case AState.BENDING_DOWN:
			//10% eating
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.EATING:
			//10% go standing back up
			transitions.Add(3);intervals.Add(1);
			//20% bending back down
			transitions.Add(2);intervals.Add(2);
			break;
		case AState.GOING_BACK_TO_STANDING:
			//10% go back down again
			transitions.Add(4);intervals.Add(1);
			break;
		// Target 4 has weight 3 and target 5 has weight 1, so the draw favours target 4 three to
		// one.
		case AState.CHEWING:
			//10% swallowing
			transitions.Add(4);intervals.Add(3);
			//10% go back to standing
			transitions.Add(5);intervals.Add(1);
			break;
		case AState.SWALLOWING:
			//10% stay standing
			transitions.Add(0);intervals.Add(1);
			//10% go to chewing cuddles
			transitions.Add(1);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
