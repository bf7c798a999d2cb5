/*
 * Decides, on each entry to an animator state, which animation plays next in the basketball scene.
 * The state set in the inspector selects one switch case. That case fills parallel target and
 * weight lists, Util.PickTransition draws a target, and the result goes to the Animator's
 * nextAnimation integer. No state is kept between entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class JasperBasketball : StateMachineBehaviour {
	public enum AState {
		CLIMBING_UP,
		GO_UP,
		STAY_UP,
		FALL_LEFT,
		LAY_LEFT,
		SIT_UP,
		SIT_UP_POUT,
		CLIMB_UP_SIDE,
		STAY_ON_SIDE,
		FALL_RIGHT,
		LAY_RIGHT,
		SIT_UP_AGAIN,
		SIT_UP_POUT_AGAIN,
		GET_BACK_UP,
		FALL_BACK
	}

	/// <summary>
	/// Set for each animator state in the inspector; its value alone selects the switch case.
	/// </summary>
	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Only one entry, target 1, is offered here.
		case AState.CLIMBING_UP:
			//100% go up
			transitions.Add(1);intervals.Add(1);
			break;
		case AState.GO_UP:
			//30% stay up
			transitions.Add(2);intervals.Add(3);
			//10% start falling
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.STAY_UP:
			//20% stay up
			transitions.Add(2);intervals.Add(2);
			//10% start falling
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.FALL_LEFT:
			//10% laying on side still
			transitions.Add(4);intervals.Add(1);
			break;
		case AState.LAY_LEFT:
			//60% laying on side still
			transitions.Add(4);intervals.Add(6);
			//10% get up and sit
			transitions.Add(5);intervals.Add(1);
			break;
		case AState.SIT_UP:
			//10% look sad and lay back down
			transitions.Add(6);intervals.Add(1);
			break;
		case AState.SIT_UP_POUT:
			//30% stay sitting back up
			transitions.Add(6);intervals.Add(3);
			//10% begin climb up on side
			transitions.Add(7);intervals.Add(1);
			break;
		case AState.CLIMB_UP_SIDE:
			//10% stay upright on side
			transitions.Add(8);intervals.Add(1);
			break;
		// Three equal weights give targets 8, 9 and 14 one of three shares each.
		case AState.STAY_ON_SIDE:
			//10% stay upright on side
			transitions.Add(8);intervals.Add(1);
			//10% start falling to the side
			transitions.Add(9);intervals.Add(1);
			//10% start falling backwards
			transitions.Add(14);intervals.Add(1);
			break;
		// FALL_BACK is placed before FALL_RIGHT, but the order of cases in a switch does not
		// change which case runs.
		case AState.FALL_BACK:
			//10% get up and sit
			transitions.Add(5);intervals.Add(1);
			break;
		case AState.FALL_RIGHT:
			//40% lay on side still
			transitions.Add(10);intervals.Add(4);
			//10% start sitting up again
			transitions.Add(11);intervals.Add(1);
			break;
		case AState.LAY_RIGHT:
			//40% lay on side still
			transitions.Add(10);intervals.Add(4);
			//10% start sitting up again
			transitions.Add(11);intervals.Add(1);
			break;
		// With a single entry, the weight of 5 has nothing to be weighed against.
		case AState.SIT_UP_AGAIN:
			//10% look sad and lay back down
			transitions.Add(12);intervals.Add(5);
			break;
		// Weights 4 and 1 total 5, so target 12 takes four of five shares.
		case AState.SIT_UP_POUT_AGAIN:
			//40% stay sitting back up
			transitions.Add(12);intervals.Add(4);
			//10% get back up
			transitions.Add(13);intervals.Add(1);
			break;
		case AState.GET_BACK_UP:
			//10% go back to up
			transitions.Add(0);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
