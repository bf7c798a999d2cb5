/*
 * Chooses the house pet's next animation whenever the Animator enters a state. It turns the state
 * set in the inspector into weighted target lists and writes the target drawn by
 * Util.PickTransition to nextAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class DustyHouse : StateMachineBehaviour {
	public enum AState {
		SIT,
		TAIL,
		LEG_UP,
		LEG_DOWN,
		MOVE
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// SIT and TAIL build identical lists with weights 5, 1 and 1 out of 7, so both states lead
		// on in the same way.
		case AState.SIT:
			//50% stay sitting still
			transitions.Add(0);intervals.Add(5);
			//10% wag tail
			transitions.Add(1);intervals.Add(1);
			//10% grab box with leg and pull in
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.TAIL:
			//50% stay sitting still
			transitions.Add(0);intervals.Add(5);
			//10% wag tail
			transitions.Add(1);intervals.Add(1);
			//10% grab box with leg and pull in
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.LEG_UP:
			//10% leg is extended
			transitions.Add(4);intervals.Add(1);
			break;
		case AState.LEG_DOWN:
			//10% sit still
			transitions.Add(0);intervals.Add(1);
			break;
		// Weights 3 and 1 favour target 4 three to one.
		case AState.MOVE:
			//30% leg is extended
			transitions.Add(4);intervals.Add(3);
			//10% back to straight on leg position
			transitions.Add(3);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
