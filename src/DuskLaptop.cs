/*
 * Selects the next laptop-resting animation on each state entry. It builds weighted target lists
 * from the state set in the inspector and passes the target drawn by Util.PickTransition to the
 * Animator's nextAnimation parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class DuskLaptop : StateMachineBehaviour {
	public enum AState {
		RESTING,
		MOVING_TAIL,
		LOOKING_OUT,
		BLINKING,
		LOOKING_BACK
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 6, 4 and 1 total 11, so resting again is six times as likely as looking outside.
		case AState.RESTING:
			//60% stay resting
			transitions.Add(0);intervals.Add(6);
			//40% move tail
			transitions.Add(1);intervals.Add(4);
			//10% look outside
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.MOVING_TAIL:
			//30% stay resting
			transitions.Add(0);intervals.Add(3);
			//30% move tail
			transitions.Add(1);intervals.Add(3);
			//10% look outside
			transitions.Add(2);intervals.Add(1);
			break;
		// Only one entry, target 3, is offered, so there is nothing else to draw.
		case AState.LOOKING_OUT:
			//10% blink
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.BLINKING:
			//10% blink
			transitions.Add(3);intervals.Add(1);
			//10% look back
			transitions.Add(4);intervals.Add(1);
			break;
		case AState.LOOKING_BACK:
			//10% go back to resting
			transitions.Add(0);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
