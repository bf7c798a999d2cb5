/*
 * Chooses the sleeping pet's next animation each time the Animator enters a state. It turns the
 * state set in the inspector into weighted targets and writes the drawn target to nextAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class MangoBasketball : StateMachineBehaviour {
	public enum AState {
		SLEEP_LAY,
		FALL,
		SLEEP_FACE_DOWN
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 5 and 1 total 6, so staying takes five of six shares.
		case AState.SLEEP_LAY:
			//50% stay sleeping
			transitions.Add(0);intervals.Add(5);
			//10% fall
			transitions.Add(1);intervals.Add(1);
			break;
		case AState.FALL:
			//10% fell asleep
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.SLEEP_FACE_DOWN:
			//10% stay sleeping face down
			transitions.Add(2);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
