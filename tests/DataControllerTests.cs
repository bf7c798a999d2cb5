/*
 * Checks DataController's bookkeeping without any scene. Each test makes one with Start, sets
 * balances, items or gifts directly, and asserts what Purchase, RepairItem, the gift calls, saving
 * and the catch-up on resume do to them. Saves land in the test's own folder, so Host.Quit
 * followed by Start reloads whatever was written. Whether anything is written depends on the
 * tutorial state: before DONE only SaveTutorialPoint writes. RoomLeftTwoDaysAgo rewrites a save's
 * lastSync so that a reload sees 48 hours of absence.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Currency = GlobalVariables.Currency;
using State = GlobalVariables.TutorialState;

public class DataControllerTests : GameTest
{
	[Fact]
	public void NewGameHas23CatsTheShopFourSlotsAndTheTutorialAtStart()
	{
		DataController dc = Start();

		Assert.Same(dc, DataController.Controller);
		// 23 cats, with sofishticat last. Comparing the distinct id count with the full count
		// shows that all 32 shop ids are unique. Single throws unless exactly one slot is FOOD,
		// and that slot is C.
		Assert.Equal(23, dc.Cats.Count);
		Assert.Equal("sofishticat", dc.Cats.Last().Id);
		Assert.Equal(32, dc.ShopItems.Select(i => i.Id).Distinct().Count());
		Assert.Equal(32, dc.ShopItems.Count);
		Assert.Equal("A B C D", string.Join(" ", dc.Placeholders.Select(p => p.Id)));
		Assert.Equal("C", dc.Placeholders.Single(p => p.Type == GlobalVariables.Slot.FOOD).Id);
		Assert.Equal(State.START, dc.TutState);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void PurchaseChargesTheItemsCurrencyAndAddsItAtMaxHealth()
	{
		DataController dc = Start();
		// Each item is paid in its own currency: 20 − 15 for the ball leaves 5 coins, and 6 − 5
		// for the paint leaves 1 diamond. Each bought item enters the inventory at its max health,
		// 30 and 45.
		dc.CoinBalance = 20;
		dc.DiamondBalance = 6;

		Assert.True(dc.Purchase("ball"));
		Assert.True(dc.Purchase("paint"));

		Assert.Equal(5, dc.CoinBalance);
		Assert.Equal(1, dc.DiamondBalance);
		Assert.True(dc.GetShopItemWithId("ball").IsBought && dc.GetShopItemWithId("paint").IsBought);
		Assert.Equal(30, dc.GetInventoryItemWithId("ball").Health);
		Assert.Equal(45, dc.GetInventoryItemWithId("paint").Health);
		Assert.Equal(2, dc.InventoryItems.Count);
	}

	[Fact]
	public void PurchaseIsRefusedWhenTheItemsOwnCurrencyIsShort()
	{
		DataController dc = Start();
		dc.CoinBalance = 14;      // ball costs 15 coins
		dc.DiamondBalance = 1000;
		Assert.False(dc.Purchase("ball"));
		dc.CoinBalance = 1000;
		dc.DiamondBalance = 4;    // paint costs 5 diamonds
		Assert.False(dc.Purchase("paint"));

		// The refusals leave both balances as they were and put nothing in the inventory.
		Assert.Equal(1000, dc.CoinBalance);
		Assert.Equal(4, dc.DiamondBalance);
		Assert.Empty(dc.InventoryItems);
		Assert.DoesNotContain(dc.ShopItems, i => i.IsBought);
	}

	[Fact]
	public void GiftsAreCreditedOneByOneAndAllAtOnce()
	{
		DataController dc = Start();
		Gift diamonds = new Gift("beast", 3, Currency.DIAMOND);
		dc.Gifts.Add(new Gift("king", 20, Currency.COIN));
		dc.Gifts.Add(diamonds);
		dc.Gifts.Add(new Gift("tiger", 15, Currency.COIN));

		// ClearGift credits only the gift with that id and removes it, so a second call with the
		// same id finds nothing to credit.
		dc.ClearGift(diamonds.Id);
		Assert.Equal((0, 3, 2), (dc.CoinBalance, dc.DiamondBalance, dc.Gifts.Count));
		dc.ClearGift(diamonds.Id);   // already credited: nothing more
		Assert.Equal((0, 3, 2), (dc.CoinBalance, dc.DiamondBalance, dc.Gifts.Count));

		// ClearGifts credits the two coin gifts, 20 + 15 = 35, and empties the list.
		dc.ClearGifts();
		Assert.Equal((35, 3, 0), (dc.CoinBalance, dc.DiamondBalance, dc.Gifts.Count));
	}

	[Fact]
	public void RepairTakesThePriceInTheItemsCurrencyAndRestoresMaxHealth()
	{
		DataController dc = Start();
		// After both purchases 17 − 15 = 2 coins and 5 − 5 = 0 diamonds are left. That is too few
		// coins for the ball's repair of 3 and no diamond for the paint's repair.
		dc.CoinBalance = 17;
		dc.DiamondBalance = 5;
		dc.Purchase("ball");
		dc.Purchase("paint");
		dc.GetInventoryItemWithId("ball").Health = 15;
		dc.GetInventoryItemWithId("paint").Health = 20;
		Assert.Equal(3, dc.GetRepairPriceForItem("ball"));   // a third of 15, half worn, rounded up
		Assert.Equal(1, dc.GetRepairPriceForItem("paint"));  // at least 1 diamond

		// 2 coins: short for the ball, and coins do not pay for paint.
		Assert.False(dc.RepairItem("ball"));
		Assert.False(dc.RepairItem("paint"));
		Assert.Equal((2, 0), (dc.CoinBalance, dc.DiamondBalance));
		Assert.Equal(15, dc.GetInventoryItemWithId("ball").Health);

		// Repairing costs 10 − 3 = 7 coins and 1 − 1 = 0 diamonds. Both items return to max
		// health, and at full health the repair price drops to 0.
		dc.CoinBalance = 10;
		dc.DiamondBalance = 1;
		Assert.True(dc.RepairItem("ball"));
		Assert.True(dc.RepairItem("paint"));
		Assert.Equal((7, 0), (dc.CoinBalance, dc.DiamondBalance));
		Assert.Equal(30, dc.GetInventoryItemWithId("ball").Health);
		Assert.Equal(45, dc.GetInventoryItemWithId("paint").Health);
		Assert.Equal(0, dc.GetRepairPriceForItem("ball"));
	}

	[Fact]
	public void FoodRepairCostsItsFullPriceWorn()
	{
		DataController dc = Start();
		// 10 coins buy the catchews exactly.
		dc.CoinBalance = 10;
		dc.Purchase("catchews_regular");
		dc.GetInventoryItemWithId("catchews_regular").Health = 35;
		// Health 35 of a max of 70 is half worn. For food the price is half of the full 10 coins,
		// giving 5, rather than a third.
		Assert.Equal(5, dc.GetRepairPriceForItem("catchews_regular"));
	}

	[Fact]
	public void ASaveIsReloadedIntoANewDataController()
	{
		DataController dc = Start();
		// 40 − 15 = 25 coins after the ball. Setting DONE lets Host.Quit save.
		dc.CoinBalance = 40;
		dc.DiamondBalance = 4;
		dc.Purchase("ball");
		dc.PlaceItem("A", "ball");
		dc.TutState = State.DONE;
		Host.Quit();

		DataController loaded = Start();
		Assert.NotSame(dc, loaded);
		Assert.Equal((25, 4, State.DONE), (loaded.CoinBalance, loaded.DiamondBalance, loaded.TutState));
		Assert.True(loaded.GetShopItemWithId("ball").IsBought);
		Assert.True(loaded.GetInventoryItemWithId("ball").IsPlaced);
		Assert.Equal("ball", loaded.GetPlaceholderWithId("A").PlacedItemId);
		Assert.Equal(GlobalVariables.SlotState.HAS_ITEM, loaded.GetPlaceholderWithId("A").State);
		Assert.Equal((23, 32), (loaded.Cats.Count, loaded.ShopItems.Count));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void DuringTheTutorialOnlySaveTutorialPointWrites()
	{
		DataController dc = Start();
		dc.CoinBalance = 5;
		Host.Quit();                      // tutorial at START: nothing saved
		dc = Start();
		// Nothing was written, so Start begins a new game and the 5 coins are gone.
		Assert.Equal(0, dc.CoinBalance);
		dc.TutState = State.SHOP_UNLOCKED;
		dc.CoinBalance = 5;
		// This writes 5 coins and SHOP_UNLOCKED, so the 99 set afterwards never reaches the file.
		dc.SaveTutorialPoint();
		dc.CoinBalance = 99;
		Host.Pause(true);
		Host.Quit();                      // neither pause nor quit saves before DONE

		dc = Start();
		Assert.Equal((5, State.SHOP_UNLOCKED), (dc.CoinBalance, dc.TutState));
	}

	/// <summary>
	/// Through the game: ball in A and catchews in the food slot C, saved at the given tutorial
	/// state; the save's lastSync is then put 48 hours back and a new DataController loads it.
	/// </summary>
	DataController RoomLeftTwoDaysAgo(State tutState)
	{
		DataController dc = Start();
		dc.CoinBalance = 25;
		Assert.True(dc.Purchase("ball") && dc.Purchase("catchews_regular"));
		dc.PlaceItem("A", "ball");
		dc.PlaceItem("C", "catchews_regular");
		dc.TutState = tutState;
		dc.SaveTutorialPoint();
		Host.Quit();

		// The value of lastSync is replaced with the time 48 hours before now in round-trip "o"
		// format. NotEqual proves that the key was found and changed before the file is written
		// back.
		string file = Path.Combine(dir, "dataFileTemp.es");
		string json = File.ReadAllText(file);
		string old = "\"lastSync\": \"" + DateTime.Now.AddHours(-48).ToString("o") + "\"";
		string edited = Regex.Replace(json, "\"lastSync\":\\s*\"[^\"]*\"", old);
		Assert.NotEqual(json, edited);
		File.WriteAllText(file, edited);
		return Start();
	}

	[Fact]
	public void ResumingAfterHoursBringsCatsWearsItemsAndLeavesGifts()
	{
		DataController dc = RoomLeftTwoDaysAgo(State.DONE);
		// Resuming replays the 48 missed hours against the placed ball and food.
		Host.Pause(false);

		Cat[] visitors = dc.Cats.Where(c => c.TimesVisited > 0).ToArray();
		int visits = visitors.Sum(c => c.TimesVisited);
		int present = dc.Cats.Count(c => c.IsPresent);
		Assert.NotEmpty(visitors);
		Assert.NotEmpty(dc.Gifts);
		// Only these five cats show up, with the ball in A and the catchews in C.
		Assert.All(visitors, c => Assert.Contains(c.Id, new[] { "cinnamon", "beast", "dusty", "tiger", "king" }));
		// Every arrival eats at least 5 of the food; every departure leaves one gift; cats present
		// are seen.
		Assert.InRange(dc.GetInventoryItemWithId("catchews_regular").Health, 0, 70 - 5 * visits);
		Assert.Equal(visits - present, dc.Gifts.Count);
		Assert.All(dc.Cats.Where(c => c.IsPresent), c => Assert.True(c.Seen));
		Assert.Equal(present, dc.Placeholders.Count(p => p.State == GlobalVariables.SlotState.HAS_CAT_WITH_ITEM));
		bool ballVisited = visitors.Any(c => c.Id == "cinnamon" || c.Id == "beast");
		// The ball is worn exactly when cinnamon or beast visited, so only those two cats use it.
		Assert.Equal(ballVisited, dc.GetInventoryItemWithId("ball").Health < 30);

		// The missed time is replayed once: with the food restored, resuming again changes nothing.
		int gifts = dc.Gifts.Count;
		// The 100 coins pay for restoring the food, so a second resume has enough food but still
		// adds no visits or gifts.
		dc.CoinBalance = 100;
		Assert.True(dc.RepairItem("catchews_regular"));
		Host.Pause(false);
		Assert.Equal((visits, gifts), (dc.Cats.Sum(c => c.TimesVisited), dc.Gifts.Count));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ResumingDuringTheTutorialChangesNothing()
	{
		// The INVENTORY_UNLOCKED state is written by SaveTutorialPoint. Resuming before DONE
		// replays nothing: both items keep full health, 30 and 70, and slot A still holds only its
		// item.
		DataController dc = RoomLeftTwoDaysAgo(State.INVENTORY_UNLOCKED);
		Host.Pause(false);

		Assert.All(dc.Cats, c => Assert.Equal(0, c.TimesVisited));
		Assert.Empty(dc.Gifts);
		Assert.Equal((30, 70), (dc.GetInventoryItemWithId("ball").Health, dc.GetInventoryItemWithId("catchews_regular").Health));
		Assert.Equal(GlobalVariables.SlotState.HAS_ITEM, dc.GetPlaceholderWithId("A").State);
		Assert.Empty(Host.Exceptions);
	}
}
