/*
 * Checks the game's transition rules: weighted picking through Util.PickTransition, the gift
 * currency chosen under a fixed random draw, and the next state each StateMachineBehaviour writes
 * to the animator's nextAnimation. Tests that draw randomly first replace Util.rand, so their
 * results repeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	static int Pick(int[] states, int[] weights)
	{
		return Util.PickTransition(new List<int>(states), new List<int>(weights));
	}

	[Fact]
	public void PickTransitionGivesMinusOneForMismatchedEmptyOrAllZeroWeights()
	{
		// Weights must match states one for one and sum above zero, or the pick is -1.
		Assert.Equal(-1, Pick(new[] { 4, 5 }, new[] { 1 }));
		Assert.Equal(-1, Pick(new int[0], new int[0]));
		Assert.Equal(-1, Pick(new[] { 4, 5 }, new[] { 0, 0 }));
	}

	[Fact]
	public void PickTransitionNeverPicksAZeroWeight()
	{
		for (int i = 0; i < 200; i++) {
			// Only 8 has weight, so 200 picks must all land on it.
			Assert.Equal(8, Pick(new[] { 7, 8, 9 }, new[] { 0, 2, 0 }));
		}
	}

	[Fact]
	public void LaptopCatGoesBackToSittingFromSleeping()
	{
		HammerLaptop laptop = new HammerLaptop { state = HammerLaptop.AState.SLEEPING };
		Animator animator = new GameObject("a").AddComponent<Animator>();
		laptop.OnStateEnter(animator, default(AnimatorStateInfo), 0);
		Assert.Equal((int)HammerLaptop.AState.SITTING, animator.GetInteger("nextAnimation"));
	}

	[Fact]
	public void GiftCurrencyTurnsToDiamondsMoreOftenForAGenerousCatOnAWorthyItem()
	{
		// One fixed draw of 0.2 gives DIAMOND for (8, 6) but COIN for (2, 3).
		Util.rand = new FixedDouble(0.2);
		Assert.Equal(GlobalVariables.Currency.DIAMOND, Util.PickGiftCurrency(8, 6));
		Assert.Equal(GlobalVariables.Currency.COIN, Util.PickGiftCurrency(2, 3));
	}

	/// <summary>Draws 0, 1, 2, ... in turn, so consecutive picks go through every weight.</summary>
	class Cycling : System.Random
	{
		int n;
		/// <summary>
		/// Next(0, 3) returns 0, 1, 2, 0, ... in turn; an empty range returns min without advancing
		/// n.
		/// </summary>
		public override int Next(int min, int max) { return max > min ? min + n++ % (max - min) : min; }
	}

	public static IEnumerable<object[]> Behaviours()
	{
		// Yields one theory row per concrete StateMachineBehaviour in the game assembly, sorted by
		// name.
		return typeof(DataController).Assembly.GetTypes()
			.Where(t => t.IsSubclassOf(typeof(StateMachineBehaviour)) && !t.IsAbstract)
			.OrderBy(t => t.Name)
			.Select(t => new object[] { t.Name });
	}

	/// <summary>
	/// The animator plays nextAnimation as the next state, so every state of a behaviour must only
	/// ever hand over to a value of its own AState. Util.rand cycles, so every candidate is drawn.
	/// </summary>
	[Theory]
	[MemberData(nameof(Behaviours))]
	public void StateMachineBehaviourGoesOnlyToItsOwnStates(string name)
	{
		Type type = typeof(DataController).Assembly.GetType(name);
		Type states = type.GetNestedType("AState");
		Assert.NotNull(states);
		var behaviour = (StateMachineBehaviour)Activator.CreateInstance(type);
		Animator animator = new GameObject("a").AddComponent<Animator>();
		List<string> wrong = new List<string>();
		foreach (object state in Enum.GetValues(states)) {
			type.GetField("state").SetValue(behaviour, state);
			HashSet<int> next = new HashSet<int>();
			// A fresh Cycling per state restarts the draws at 0.
			Util.rand = new Cycling();
			for (int i = 0; i < 60; i++) {
				// The sentinel keeps a call that sets nothing from inheriting the previous state's
				// value.
				animator.SetInteger("nextAnimation", int.MinValue);
				behaviour.OnStateEnter(animator, default(AnimatorStateInfo), 0);
				next.Add(animator.GetInteger("nextAnimation"));
			}
			foreach (int n in next.Where(n => !Enum.IsDefined(states, n))) {
				wrong.Add(state + " -> " + n);
			}
		}
		// Failures collect as "STATE -> n" pairs, so one run reports every bad transition.
		Assert.True(wrong.Count == 0, name + ": " + string.Join(", ", wrong));
	}
}
