/*
 * Drives the box-exploring pet's idle loop. On every entry to an animator state, the behaviour
 * reads its state set in the inspector and fills parallel lists of target numbers and weights.
 * Util.PickTransition draws one target, which is stored in the Animator's nextAnimation integer.
 * Targets are plain integer literals, so reordering or renaming AState members leaves them
 * unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class DustyBox : StateMachineBehaviour {
	public enum AState {
		SNIFFING,
		MOVING_TO_OTHER_SIDE,
		MOVING_BACK_TO_THIS_SIDE,
		SNIFFING_ON_THE_OTHER_SIDE,
		LEAN_AT_SIDE,
		CLIMB_ON_TOP,
		FALL_IN,
		INSIDE,
		CLIMB_ON_TOP_CONTD,
		CHILL_ON_TOP,
		CHILL_ON_TOP_CONTD,
		BLINK
	}

	/// <summary>
	/// Chosen in the inspector for each animator state; the switch has a case for every AState
	/// member.
	/// </summary>
	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
			//SNIFFING
		case AState.SNIFFING:
			//20% stay sniffing
			transitions.Add(0);intervals.Add(2);
			//10% move to other side
			transitions.Add(1);intervals.Add(1);
			break;

			//MOVING_TO_OTHER_SIDE
		case AState.MOVING_TO_OTHER_SIDE:
			//10% sniff at new spot
			transitions.Add(2);intervals.Add(1);
			//20% go back to this side
			transitions.Add(3);intervals.Add(2);
			break;

			//MOVING_BACK_TO_THIS_SIDE
		case AState.MOVING_BACK_TO_THIS_SIDE:
			//10% sniff at new spot
			transitions.Add(1);intervals.Add(1);
			//20% stay sniffing
			transitions.Add(0);intervals.Add(2);
			break;

			//SNIFFING_ON_THE_OTHER_SIDE
		case AState.SNIFFING_ON_THE_OTHER_SIDE:
			//10% stay sniffing
			transitions.Add(2);intervals.Add(1);
			//20% move back to this side
			transitions.Add(3);intervals.Add(2);
			//40% stand on hind legs
			transitions.Add(4);intervals.Add(4);
			break;

			//LEAN_AT_SIDE
		case AState.LEAN_AT_SIDE:
			//10% climb on top
			transitions.Add(5);intervals.Add(1);
			//30% blink while at side
			transitions.Add(11);intervals.Add(3);
			break;

			//CLIMB_ON_TOP
		case AState.CLIMB_ON_TOP:
			//30% continue climbing on top
			transitions.Add(8);intervals.Add(3);
			//10% run back around side of box
			transitions.Add(9);intervals.Add(1);
			break;

			//FALL_IN
		case AState.FALL_IN:
			//10% inside
			transitions.Add(7);intervals.Add(1);
			break;

			//INSIDE
		case AState.INSIDE:
			//10% inside
			transitions.Add(7);intervals.Add(1);
			break;

			//CLIMB_ON_TOP_CONTD
		case AState.CLIMB_ON_TOP_CONTD:
			//30% continue climbing on top
			transitions.Add(8);intervals.Add(3);
			//10% run back around side of box
			transitions.Add(9);intervals.Add(1);
			break;

			//CHILL_ON_TOP
		case AState.CHILL_ON_TOP:
			//30% stay chilling on top
			transitions.Add(10);intervals.Add(3);
			//10% fall inside box
			transitions.Add(6);intervals.Add(1);
			break;

			//CHILL_ON_TOP_CONTD
		case AState.CHILL_ON_TOP_CONTD:
			//10% stay chilling on top
			transitions.Add(10);intervals.Add(1);
			//10% fall inside box
			transitions.Add(6);intervals.Add(1);
			break;

			//BLINK
		case AState.BLINK:
			//20% stay on the side
			transitions.Add(11);intervals.Add(2);
			//10% look out the other side of the box
			transitions.Add(4);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
