/*
 * Picks the next animation for this house scene each time the Animator enters a state. The state
 * set in the inspector selects a case of weighted targets, and the drawn integer is stored in the
 * Animator's nextAnimation parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class HammerHouse : StateMachineBehaviour {
	public enum AState {
		BLINK,
		TAIL,
		LICK,
		DOWN,
		DOWN_BLINK,
		SLEEP,
		UP
	}

	/// <summary>
	/// Set for each animator state in the inspector.
	/// </summary>
	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 7, 1, 2 and 2 total 12, so target 0 takes seven of twelve shares and target 3
		// takes one.
		case AState.BLINK:
			//30% stay blinking
			transitions.Add(0);intervals.Add(7);
			//10% lay down
			transitions.Add(3);intervals.Add(1);
			//10% wag tail
			transitions.Add(1);intervals.Add(2);
			//10% lick paw
			transitions.Add(2);intervals.Add(2);
			break;
		case AState.TAIL:
			//10% go back to regular blink
			transitions.Add(0);intervals.Add(1);
			//10% lick paw
			transitions.Add(2);intervals.Add(2);
			break;
		case AState.LICK:
			//10% go back to regular blink
			transitions.Add(0);intervals.Add(1);
			break;
		case AState.DOWN:
			//10% go to down blink
			transitions.Add(4);intervals.Add(1);
			break;
		// Weights 6, 1 and 1 total 8: target 4 gets six shares, and targets 5 and 6 one each.
		case AState.DOWN_BLINK:
			//10% stay in down blink
			transitions.Add(4);intervals.Add(6);
			//10% fall asleep
			transitions.Add(5);intervals.Add(1);
			//10% get back up
			transitions.Add(6);intervals.Add(1);
			break;
		case AState.SLEEP:
			//50% stay sleeping
			transitions.Add(5);intervals.Add(4);
			//10% get back up
			transitions.Add(4);intervals.Add(1);
			break;
		case AState.UP:
			//10% go back to regular blinking
			transitions.Add(0);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);
		animator.SetInteger("nextAnimation", next);
	}
}
