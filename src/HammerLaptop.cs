/*
 * Chooses the laptop pet's next animation on each state entry. The state set in the inspector
 * picks a case that fills parallel target and weight lists, and the target drawn by
 * Util.PickTransition is written to nextAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class HammerLaptop : StateMachineBehaviour {
	public enum AState {
		SITTING,
		RUBBING,
		DRIFTING_TO_SLEEP,
		SLEEPING
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 20, 10 and 3 total 33, so target 0 takes twenty of thirty-three shares, about 61
		// percent.
		case AState.SITTING:
			//60% stay sitting
			transitions.Add(0);intervals.Add(20);
			//30% rub back and forth
			transitions.Add(1);intervals.Add(10);
			//10% star drifting to sleep
			transitions.Add(2);intervals.Add(3);
			break;
		case AState.RUBBING:
			//30% rub back and forth
			transitions.Add(1);intervals.Add(10);
			//30% stay sitting
			transitions.Add(0);intervals.Add(10);
			//10% star drifting to sleep
			transitions.Add(2);intervals.Add(3);
			break;
		case AState.DRIFTING_TO_SLEEP:
			//20% move back and forth
			transitions.Add(2);intervals.Add(2);
			//50% stay drifting
			transitions.Add(0);intervals.Add(5);
			//10% deep asleep
			transitions.Add(3);intervals.Add(1);
			break;
		// Target 0 is this case's only entry.
		case AState.SLEEPING:
			//10% go back to sitting
			transitions.Add(0);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
