/*
 * Decides the hammock pet's next animation on each entry to an animator state. The state set in
 * the inspector picks a case, which fills parallel target and weight lists. Util.PickTransition
 * draws from these lists, and the result goes to the Animator's nextAnimation integer.
 */
using System.Collections.Generic;
using UnityEngine;

public class DustyHammock : StateMachineBehaviour {
	public enum AState {
		BLINK,
		TAIL,
		GROOM,
		GROOM_REPEAT,
		BACK_FROM_GROOM,
		LICK,
		BEND_DOWN,
		SLEEP,
		GET_UP
	}

	public AState state;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		List<int> transitions = new List<int>();
		List<int> intervals = new List<int>();
		switch (state)
		{
		// Five entries with weights 10, 3, 2, 1 and 1 total 17. Target 0 takes ten of those
		// shares, target 1 three, target 2 two, and targets 6 and 5 one each.
		case AState.BLINK:
			//50% stay blinking
			transitions.Add(0);intervals.Add(10);
			//15% wag tail
			transitions.Add(1);intervals.Add(3);
			//10% groom cheek
			transitions.Add(2);intervals.Add(2);
			//5% bend down
			transitions.Add(6);intervals.Add(1);
			//5% lick cheek
			transitions.Add(5);intervals.Add(1);
			break;
		case AState.TAIL:
			//50% stay blinking
			transitions.Add(0);intervals.Add(5);
			//10% wag tail
			transitions.Add(1);intervals.Add(1);
			break;
		case AState.GROOM:
			//10% go back to blink
			transitions.Add(3);intervals.Add(1);
			break;
		case AState.GROOM_REPEAT:
			//10% go back to blink
			transitions.Add(3);intervals.Add(1);
			//10% go back to grooming on this side
			transitions.Add(4);intervals.Add(1);
			break;
		case AState.BACK_FROM_GROOM:
			//10% wag tail
			transitions.Add(0);intervals.Add(1);
			//10% lick cheek
			transitions.Add(5);intervals.Add(1);
			break;
		case AState.LICK:
			//10% wag tail
			transitions.Add(0);intervals.Add(1);
			break;
		case AState.BEND_DOWN:
			//10% go to sleep
			transitions.Add(7);intervals.Add(1);
			break;
		// Weights 8 and 1 total 9, so on average target 7 is drawn eight times for each draw of
		// target 8.
		case AState.SLEEP:
			//60% stay asleep
			transitions.Add(7);intervals.Add(8);
			//10% get up quickly
			transitions.Add(8);intervals.Add(1);
			break;
		case AState.GET_UP:
			//10% blink
			transitions.Add(0);intervals.Add(1);
			break;
		}

		int next = Util.PickTransition(transitions, intervals);

		animator.SetInteger("nextAnimation", next);
	}
}
