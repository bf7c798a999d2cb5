/*
 * Chooses the next animation in the whale scene on each state entry. The state set in the
 * inspector selects weighted targets, and the target drawn by Util.PickTransition goes to
 * nextAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class JasperWhale : StateMachineBehaviour {
	public enum AState {
		GETTING_IN,
		LAYING,
		MOVING_TAIL,
		SLEEPING
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		case AState.GETTING_IN:
			//10% move into position
			transitions.Add(1);intervals.Add(1);
			break;
		// Weights 3, 3 and 1 total 7; targets 2 and 1 get three shares each and target 3 gets one.
		case AState.LAYING:
			//30% move tail
			transitions.Add(2);intervals.Add(3);
			//30% stay laying
			transitions.Add(1);intervals.Add(3);
			//10% asleep
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.MOVING_TAIL:
			//50% stay laying
			transitions.Add(1);intervals.Add(5);
			//10% asleep
			transitions.Add(3);intervals.Add(1);
			break;
		// Target 3 is the only entry.
		case AState.SLEEPING:
			//10% stay asleep
			transitions.Add(3);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
