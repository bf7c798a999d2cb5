/*
 * Picks the blanket pet's next animation each time the Animator enters a state. It uses the state
 * set in the inspector to build weighted targets and writes the drawn target to nextAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class JasperBlanket : StateMachineBehaviour {
	public enum AState {
		ROLLING,
		YAWNING,
		STRUGGLING
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 7, 2 and 1 total 10, so the shares are seven, two and one in ten.
		case AState.ROLLING:
			//70% rolling back and forth
			transitions.Add(0);intervals.Add(7);
			//20% yawning
			transitions.Add(1);intervals.Add(2);
			//10% struggling
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.YAWNING:
			//10% back to rolling
			transitions.Add(0);intervals.Add(1);
			break;
		case AState.STRUGGLING:
			//10% back to rolling
			transitions.Add(0);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);
		animator.SetInteger("nextAnimation", next);
	}
}
