/*
 * Chooses the fan scene's next animation each time the Animator enters a state. The state set in
 * the inspector selects a switch case, which fills parallel target and weight lists.
 * Util.PickTransition draws one target from them, and it is stored in the Animator's nextAnimation
 * integer. The lists are built fresh on every entry, so no choice carries over.
 */
using System.Collections.Generic;
using UnityEngine;

public class KingFan : StateMachineBehaviour {
	public enum AState {
		SIT,
		SIT_EYES_CLOSED,
		SIT_MOUTH_OPEN,
		SIT_UP,
		STAND_UP,
		STAND_UP_EYES_CLOSED,
		SIT_DOWN,
		SWIM,
		TURN,
		TURN_SIT_UP
	}

	/// <summary>
	/// Chosen in the inspector for each animator state.
	/// </summary>
	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Weights 7, 2, 2 and 1 total 12; target 0 takes seven shares, targets 1 and 2 two each,
		// and target 3 one.
		case AState.SIT:
			//70% stay sitting
			transitions.Add(0);intervals.Add(7);
			//20% sit eyes closed
			transitions.Add(1);intervals.Add(2);
			transitions.Add(2);intervals.Add(2);
			//10% stand back up
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.SIT_EYES_CLOSED:
			//10% sit still
			transitions.Add(0);intervals.Add(1);
			//50% eyes stay closed sitting still
			transitions.Add(1);intervals.Add(5);
			//10% mouth open glubbing
			transitions.Add(2);intervals.Add(1);
			break;
		case AState.SIT_MOUTH_OPEN:
			//10% sit still
			transitions.Add(0);intervals.Add(1);
			//10% eyes closed as he is sitting
			transitions.Add(1);intervals.Add(1);
			//50% mouth stays open glubbing over and over
			transitions.Add(2);intervals.Add(5);
			break;
		case AState.SIT_UP:
			//10% stand up
			transitions.Add(4);intervals.Add(1);
			break;
		// Weights 6, 3, 2 and 1 total 12, so target 4 takes half the shares and target 6 one in
		// twelve.
		case AState.STAND_UP:
			//60% stand still
			transitions.Add(4);intervals.Add(6);
			//30% eyes closed as he is standing still
			transitions.Add(5);intervals.Add(3);
			//20% swim forward
			transitions.Add(7);intervals.Add(2);
			//10% sit down
			transitions.Add(6);intervals.Add(1);
			break;
		case AState.STAND_UP_EYES_CLOSED:
			//50% eyes stay closed standing still
			transitions.Add(5);intervals.Add(5);
			//10% stand still
			transitions.Add(4);intervals.Add(1);
			break;
		case AState.SWIM:
			//20% swim forward
			transitions.Add(7);intervals.Add(2);
			//10% sit down
			transitions.Add(6);intervals.Add(1);
			break;
		// SIT_DOWN is placed after SWIM, but the order of cases does not affect which one matches.
		case AState.SIT_DOWN:
			//40% sit still
			transitions.Add(0);intervals.Add(4);
			//10% turn around
			transitions.Add(8);intervals.Add(1);
			break;
		case AState.TURN:
			//10% sit back up
			transitions.Add(9);intervals.Add(1);
			break;
		case AState.TURN_SIT_UP:
			//10% stay sitting back up
			transitions.Add(9);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);
		animator.SetInteger("nextAnimation", next);
	}
}
