/*
 * Picks the resting pet's next animation whenever the Animator enters a state. Every case offers
 * the same three targets, and only the weights change with the state set in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class KingCatchews : StateMachineBehaviour {
	public enum AState {
		TAIL,
		IDLE,
		SLEEP
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 8, 6 and 1 total 15, so target 0 takes eight of fifteen shares.
		case AState.TAIL:
			//30% stay resting with tail moving
			transitions.Add(0);intervals.Add(8);
			//30% rest blinking
			transitions.Add(1);intervals.Add(6);
			//10% sleep
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.IDLE:
			//20% wag tail
			transitions.Add(0);intervals.Add(2);
			//70% stay resting blinking
			transitions.Add(1);intervals.Add(7);
			//10% sleep
			transitions.Add(2);intervals.Add(1);
			break;
		// Weights 1, 1 and 10 total 12, so target 2 takes ten of twelve shares.
		case AState.SLEEP:
			//30% still wagging tail
			transitions.Add(0);intervals.Add(1);
			//30% rest blinking
			transitions.Add(1);intervals.Add(1);
			//70% stay asleep
			transitions.Add(2);intervals.Add(10);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
