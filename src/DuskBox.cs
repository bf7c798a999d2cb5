/*
 * Picks the next box-peeking animation whenever the Animator enters one of these states. The state
 * field, set in the inspector, selects a weighted list of targets. Util.PickTransition draws one
 * integer from that list, and it goes to the Animator's nextAnimation parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class DuskBox : StateMachineBehaviour {
	public enum AState {
		INSIDE,
		PEEKING_OUT,
		BLINKING_INSIDE,
		PEEKING_IN,
		HEAD_OUT,
		BLINKING_OUTSIDE,
		HEAD_IN
	}

	/// <summary>
	/// Each animator state that carries this behaviour has its own instance, so this value is fixed
	/// per state rather than shared.
	/// </summary>
	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 5 and 1 total 6, so staying inside takes five of six shares and peeking out
		// takes one.
		case AState.INSIDE:
			//50% stay in box
			transitions.Add(0);intervals.Add(5);
			//10% peeking out while in box
			transitions.Add(1);intervals.Add(1);
			break;
		// Weights 3, 1 and 2 total 6: target 2 gets half the shares, target 4 a third, and target
		// 3 a sixth.
		case AState.PEEKING_OUT:
			//30% head goes back in the box
			transitions.Add(2);intervals.Add(3);
			//10% raise head up and show on top of box
			transitions.Add(3);intervals.Add(1);
			//20% blink while head is peeking out
			transitions.Add(4);intervals.Add(2);
			break;
		case AState.BLINKING_INSIDE:
			//40% head goes in
			transitions.Add(2);intervals.Add(4);
			//10% raise head up and show on top of box
			transitions.Add(3);intervals.Add(1);
			//20% blink while head is peeking out
			transitions.Add(4);intervals.Add(2);
			break;
		case AState.PEEKING_IN:
			//20% back to peeking out position
			transitions.Add(0);intervals.Add(2);
			//10% raise head up and show on top of box
			transitions.Add(1);intervals.Add(1);
			break;
		case AState.HEAD_OUT:
			//20% head goes back in box
			transitions.Add(5);intervals.Add(2);
			//10% blink while head is peeking out
			transitions.Add(6);intervals.Add(1);
			break;
		case AState.BLINKING_OUTSIDE:
			//40% head goes back in box
			transitions.Add(5);intervals.Add(4);
			//10% blink while head is peeking out
			transitions.Add(6);intervals.Add(1);
			break;
		case AState.HEAD_IN:
			//10% head goes back to heads out position
			transitions.Add(2);intervals.Add(1);
			//10% blink when head returns to heads out position
			transitions.Add(4);intervals.Add(1);
			//10% blink as head returns to heads in position
			transitions.Add(3);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
