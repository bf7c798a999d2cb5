/*
 * Plays whole jobs through the game's scenes. Most tests prepare a save by passing a callback to
 * SaveDone, then Load a scene and drive it with Run commands such as click, wait, pinch and drag.
 * They check the returned log text, the texts, sprites and buttons in the scene, and the
 * DataController's balances, items, slots and saved values. The helpers here find the tutorial
 * script, list the shown screen buttons, buy items with fresh coins and set up beast on the ball.
 * The Debug test replaces Util.rand with FixedDouble so that every NextDouble returns 0.99.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Currency = GlobalVariables.Currency;
using SlotState = GlobalVariables.SlotState;

/// <summary>
/// The jobs of ../shared/JOBS.md, each played through the example's scenes and commands.
/// </summary>
public class JobTests : SceneTest
{
	static string TutorialFile()
	{
		// Starting from the folder of the test binaries, the loop climbs one parent at a time
		// until some folder holds example/tutorial.txt.
		string d = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(d, "example", "tutorial.txt"))) {
			d = Path.GetDirectoryName(d);
		}
		return Path.Combine(d, "example", "tutorial.txt");
	}

	/// <summary>The ScreenButtons of ButtonsPanel that are open and shown, in order.</summary>
	static string ShownButtons()
	{
		// A child counts as shown only when its ScreenButton is OPEN and its x scale is exactly 1.
		// Each child must carry a ScreenButton. The names are joined in child order, so a single
		// string comparison checks both the set of buttons and their order.
		return string.Join(" ", Go("ButtonsPanel").transform.Cast<Transform>()
			.Where(t => t.GetComponent<ScreenButton>().State == ScreenButton.ButtonState.OPEN && t.localScale.x == 1f)
			.Select(t => t.name));
	}

	static void Buy(DataController dc, int coins, params string[] items)
	{
		// The coins are credited first, and then every purchase must succeed. For example, 25
		// coins pay for the ball (15) and the catchews (10) exactly.
		dc.IncreaseBalance(coins);
		Assert.All(items, id => Assert.True(dc.Purchase(id)));
	}

	/// <summary>Ball in A, catchews in C and beast, the tutorial's first cat, on the ball.</summary>
	static void BeastOnTheBall(DataController dc)
	{
		Buy(dc, 25, "ball", "catchews_regular");
		dc.PlaceItem("A", "ball");
		dc.PlaceItem("C", "catchews_regular");
		dc.ScheduleFirstCat();
	}

	[Fact]
	public void TutorialPlaysFromANewGameToDoneAndARestartSkipsIt()
	{
		Load();
		// Lines starting with "quit" are dropped, so the script ends with the game still running
		// and the checks below see its live state.
		string log = Run(File.ReadAllLines(TutorialFile()).Where(l => !l.StartsWith("quit")).ToArray());

		// 50 coins given, ball (15) and catchews (10) bought in the shop.
		Assert.Equal(25, Dc.CoinBalance);
		Assert.Contains("Coins text=\"25\"", log);
		Assert.True(Dc.GetShopItemWithId("ball").IsBought && Dc.GetShopItemWithId("catchews_regular").IsBought);
		string[] events = { "shopEntered", "item_purchased item=ball", "item_purchased item=catchews_regular", "homePressedClip",
			"item_placed item=ball", "item_placed item=catchews_regular", "cat_arrived pair=beast~ball" };
		// Each search starts where the previous event was found, so an event logged before an
		// earlier one in the list fails the test.
		int at = 0;
		foreach (string e in events) {
			at = log.IndexOf(e, at);
			Assert.True(at >= 0, e + " missing or out of order");
		}
		// The slot that holds the ball is looked up rather than named, and Single throws unless
		// exactly one slot holds it. That slot must be SINGLE.
		Placeholder ballSlot = Dc.Placeholders.Single(p => p.PlacedItemId == "ball");
		Assert.Equal(GlobalVariables.Slot.SINGLE, ballSlot.Type);
		Assert.Equal("catchews_regular", Dc.GetPlaceholderWithId("C").PlacedItemId);
		Assert.Equal("beast", ballSlot.CurrentCatId);
		Assert.True(Dc.GetCatWithId("beast").Seen);
		Assert.Contains(ballSlot.Id + "/Cat controller=Animation/cats/animationObjects/beast~ball scale=(1.4, 1.4, 1)", log);
		Assert.Null(Go("Tutorial"));
		// The save file holds tutState as the integer value of DONE.
		Assert.Equal((int)GlobalVariables.TutorialState.DONE, Saved().GetProperty("tutState").GetInt32());

		Host.Quit();
		// Reloading restores the DONE state, the coins and beast on the ball, and builds neither
		// the tutorial nor its black background.
		Load();
		Assert.Equal(GlobalVariables.TutorialState.DONE, Dc.TutState);
		Assert.Equal((25, "beast"), (Dc.CoinBalance, Dc.GetPlaceholderWithId(ballSlot.Id).CurrentCatId));
		Assert.Null(Go("Tutorial"));
		Assert.Null(Go("BlackBackground"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void MenuOpensTheSideButtonsAndCameraAndPlacingModesSwapTheButtonSets()
	{
		// 10 coins buy the catchews exactly, so the inventory holds one item to place.
		SaveDone(dc => Buy(dc, 10, "catchews_regular"));
		Load();
		Assert.Equal("MenuButton ItemsButton", ShownButtons());
		Run("click MenuButton");
		Assert.Equal("MenuButton AlbumButton ShopButton MementosButton SettingsButton ItemsButton", ShownButtons());
		// Camera mode replaces the whole button set and enables PinchZoom on Background.
		// BackButton restores the set and disables it again.
		Run("click CameraButton");
		Assert.Equal("GalleryButton ShutterButton BackButton", ShownButtons());
		Assert.True(Get<PinchZoom>("Background").enabled);
		Run("click BackButton");
		Assert.Equal("MenuButton ItemsButton", ShownButtons());
		Assert.False(Get<PinchZoom>("Background").enabled);

		// The first tap on an inventory item shows its description and the second starts placing
		// it.
		Run("click ItemsButton", "wait 1", "click catchews_regular", "click catchews_regular", "wait 1");
		Assert.Equal("ClosePlacingModeButton", ShownButtons());
		// Food on the SINGLE slot A is refused and placing goes on.
		Assert.Contains("playing itemFailedToPlaceClip", Run("click A"));
		Assert.Equal("catchews_regular", Get<PlacingModeScript>("Background").ItemBeingPlaced);
		Assert.Equal(SlotState.EMPTY, Dc.GetPlaceholderWithId("A").State);
		Assert.Equal("ClosePlacingModeButton", ShownButtons());
		// The close button leaves placing mode; the item stays in the inventory.
		Run("click ClosePlacingModeButton");
		// An empty ItemBeingPlaced means placing mode is off.
		Assert.Equal("", Get<PlacingModeScript>("Background").ItemBeingPlaced);
		Assert.Equal("MenuButton ItemsButton", ShownButtons());
		Run("click ItemsButton", "wait 1");
		Assert.Equal("catchews_regular", Children("Inventory/ItemsPanel/items"));
		Assert.False(Dc.GetInventoryItemWithId("catchews_regular").IsPlaced);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ShopShowsTheCashiersTextThenThePopupWhoseYesBuysOnlyWhatIsAffordable()
	{
		SaveDone(dc => dc.IncreaseBalance(15));
		Load();
		Run("click MenuButton", "click ShopButton", "wait 0.2");
		// The shop runs in the scene named Test.
		Assert.Equal("Test", SceneManager.GetActiveScene().name);
		// The cashier's animator follows the stored cashier: SALT gives Salt and any other value
		// gives Pepper.
		string cashier = Dc.Cashier == GlobalVariables.CashierCat.SALT ? "Salt" : "Pepper";
		Assert.Equal("Animation/cats/animationObjects/" + cashier, Get<Animator>("CashierCat").runtimeAnimatorController.name);
		// Vertical scrolling is off only during the tutorial.
		Assert.True(Get<ScrollRect>("ItemsPanel").vertical && Get<ScrollRect>("FoodPanel").vertical);

		// The first tap only describes the item, and it logs a report line that ends with the
		// ball's repair cost: 5, a third of its 15-coin price.
		string first = Run("click ball");
		Assert.Equal(Dc.ItemDescriptionByCashier("ball"), TextOf("BottomPanel/GreyPanel/DescriptionBox"));
		Assert.Matches(@"(?m)^ball\. max hp: \[30\]\. \[.*\] c_sum: \d+ d_sum: \d+ .* Runs: \d+\. Repair cost: 5$", first);
		Assert.Null(Go("ConfirmationPopup"));
		Run("click ball");
		// The second tap opens the confirmation at the price of 15, and with 15 coins Yes can be
		// tapped.
		Assert.Equal("15", TextOf("ConfirmationPopup/PriceDescription"));
		Assert.True(Get<Button>("YesButton").interactable);
		Run("click NoButton");
		Assert.Null(Go("ConfirmationPopup"));
		// No closes the popup and clears the description.
		Assert.Equal("", TextOf("DescriptionBox"));

		// 15 − 15 leaves 0 coins. The thank-you text and the sold sign appear, and the popup
		// closes.
		Run("wait 1", "click ball", "click ball", "click YesButton", "wait 0.1");
		Assert.Equal(0, Dc.CoinBalance);
		Assert.True(Dc.GetShopItemWithId("ball").IsBought);
		Assert.Equal("0", TextOf("Coins"));
		Assert.Equal(GlobalVariables.THANK_YOU_FOR_PURCHASE, TextOf("DescriptionBox"));
		Assert.NotNull(Go("ItemsPanel/ball/SoldSign"));
		Assert.Null(Go("ConfirmationPopup"));

		// bed is not affordable: Yes cannot be tapped and nothing changes.
		Run("click bed", "click bed");
		// With 0 coins Yes is not interactable, so the tap reaches nothing and the popup stays
		// open.
		Assert.False(Get<Button>("YesButton").interactable);
		Assert.Contains("nothing reacted at YesButton", Run("click YesButton"));
		Assert.NotNull(Go("ConfirmationPopup"));
		Assert.False(Dc.GetShopItemWithId("bed").IsBought);
		Assert.Single(Dc.InventoryItems);

		// HomeButton leads back to the Bedroom scene, where the coin text still reads 0.
		Run("click HomeButton", "wait 0.2");
		Assert.Equal("Bedroom", SceneManager.GetActiveScene().name);
		Assert.Equal("0", TextOf("Coins"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void InventoryListsUnplacedItemsDescribesThemAndDoubleTapPlacesThem()
	{
		SaveDone(dc => {
			Buy(dc, 25, "ball", "catchews_regular");
			dc.GetInventoryItemWithId("ball").Health = 15;
			dc.GetInventoryItemWithId("ball").AddAttractedCatIfNew("beast");
		});
		Load();
		Run("click ItemsButton", "wait 1");
		Assert.Equal("ball catchews_regular", Children("Inventory/ItemsPanel/items"));
		Assert.Null(Go("EmptyInventoryMessage"));

		Run("click items/ball");
		Assert.Equal(Dc.GetDescriptionForItem("ball"), TextOf("ItemDescription(Clone)/ItemDescriptionBox"));
		// Health 15 of a max of 30 fills the health bar to 0.5.
		Assert.Equal(0.5f, Get<Image>("ItemDescription(Clone)/HealthBar").fillAmount);
		// A face per cat the ball attracts: beast met with it, cinnamon not yet.
		Assert.Equal("cinnamon beast", Children("CatLoversPanel"));
		// A cat not yet met with this item shows the unknown face.
		Assert.Equal("Images/catFaces/catface_unknown", SpriteOf("CatLoversPanel/cinnamon"));
		Assert.Equal("Images/catFaces/catface_beast", SpriteOf("CatLoversPanel/beast"));

		// The wait separates the earlier description tap from the double tap that starts placing
		// and closes the inventory.
		Run("wait 1", "click items/ball", "click items/ball", "wait 1");
		Assert.Equal("ball", Get<PlacingModeScript>("Background").ItemBeingPlaced);
		Assert.Null(Go("Inventory"));
		// The ball goes into A, then the inventory is opened again and the catchews are
		// double-tapped into the food slot C.
		Run("click A", "click ItemsButton", "wait 1", "click catchews_regular", "click catchews_regular", "wait 1", "click C");
		Assert.Equal(("ball", "catchews_regular"), (Dc.GetPlaceholderWithId("A").PlacedItemId, Dc.GetPlaceholderWithId("C").PlacedItemId));
		Assert.Equal("Images/objects/ball", SpriteOf("A/Item"));

		Run("click ItemsButton", "wait 1");
		// With every item placed the list is empty and the empty-inventory message shows.
		Assert.Equal("", Children("Inventory/ItemsPanel/items"));
		Assert.NotNull(Go("Inventory/EmptyInventoryMessage"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void SlotRepairsInTheItemsCurrencyRefusesWhenShortAndPlacesBack()
	{
		SaveDone(dc => {
			dc.DiamondBalance = 6;
			Buy(dc, 17, "ball", "paint");    // 2 coins and 1 diamond left
			dc.PlaceItem("A", "ball");
			dc.PlaceItem("B", "paint");
			dc.GetInventoryItemWithId("ball").Health = 0;     // broken, repair: 5 coins
			dc.GetInventoryItemWithId("paint").Health = 20;   // repair: 1 diamond
		});
		Load();
		InventoryItem ball = Dc.GetInventoryItemWithId("ball");
		Run("click A");
		// A ball at health 0 shows its broken sprite. Its repair costs 5 coins, and only 2 are
		// left.
		Assert.Equal("Images/objects/broken/ball_broken", SpriteOf("A/Item"));
		Assert.Equal(("5", "Images/icons/coin_icon"), (TextOf("A/Options/Price"), SpriteOf("A/Options/Currency")));
		// The refused repair leaves health and coins unchanged and closes the options.
		Assert.Contains("playing failedToFixClip", Run("click A/Options/RepairButton"));
		Assert.Equal((0, 2), (ball.Health, Dc.CoinBalance));
		Assert.Null(Go("A/Options"));

		Run("click B");
		// The paint's repair costs 1 diamond. Paying it restores health 45 and leaves 0 diamonds
		// and 2 coins.
		Assert.Equal(("1", "Images/icons/diamond_icon"), (TextOf("B/Options/Price"), SpriteOf("B/Options/Currency")));
		Assert.Contains("playing itemFixedClip", Run("click B/Options/RepairButton"));
		Assert.Equal((45, 0, 2), (Dc.GetInventoryItemWithId("paint").Health, Dc.DiamondBalance, Dc.CoinBalance));
		Assert.Equal("0", TextOf("Diamonds"));

		// PlaceBackButton empties slot A, marks the ball as unplaced and hides the slot's item
		// image. The inventory then lists the ball, still broken.
		Run("click A", "click A/Options/PlaceBackButton", "wait 0.1");
		Assert.Equal((SlotState.EMPTY, ""), (Dc.GetPlaceholderWithId("A").State, Dc.GetPlaceholderWithId("A").PlacedItemId));
		Assert.False(ball.IsPlaced);
		Assert.False(Get<Image>("A/Item").enabled);
		Run("click ItemsButton", "wait 1");
		Assert.Equal("ball", Children("Inventory/ItemsPanel/items"));
		Assert.Equal("Images/objects/broken/ball_broken", SpriteOf("items/ball"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void AGiftRowCreditsOneGiftAfterItsFadeAndAcceptAllTheRest()
	{
		SaveDone(dc => {
			dc.Gifts.Add(new Gift("king", 20, Currency.COIN));
			dc.Gifts.Add(new Gift("beast", 3, Currency.DIAMOND));
			dc.Gifts.Add(new Gift("tiger", 15, Currency.COIN));
		});
		Load();
		Run("click MenuButton", "click MementosButton", "wait 0.2");
		Assert.Equal(3, Go("ListOfGifts").transform.childCount);
		// The first row is the first gift added: 20 coins from King.
		Assert.Equal(("From: King", "20"), (TextOf("Gift(Clone)/From"), TextOf("Gift(Clone)/Amount")));

		// The tap starts a falling icon and nothing is credited yet. After 0.5 s the 20 coins
		// arrive and the row is gone.
		Run("click ListOfGifts/Gift(Clone)");
		Assert.Equal(0, Dc.CoinBalance);
		Assert.NotNull(Go("GiftCanvas/FallingIcon(Clone)"));
		Run("wait 0.5");
		Assert.Equal((20, 0, 2), (Dc.CoinBalance, Dc.DiamondBalance, Dc.Gifts.Count));
		Assert.Equal(2, Go("ListOfGifts").transform.childCount);
		Assert.Equal("20", TextOf("Coins"));

		// Accept all credits the remaining gifts: 20 + 15 = 35 coins and 3 diamonds. Then the
		// empty panel replaces the list.
		Run("click AcceptAllButton", "wait 0.5");
		Assert.Equal((35, 3, 0), (Dc.CoinBalance, Dc.DiamondBalance, Dc.Gifts.Count));
		Assert.Equal(("35", "3"), (TextOf("Coins"), TextOf("Diamonds")));
		Assert.NotNull(Go("GiftPanel/EmptyPanel"));
		Assert.Null(Go("ListOfGifts"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void AlbumShowsVisitedCatsAndOpensOnlyASeenCatsProfile()
	{
		SaveDone(dc => {
			BeastOnTheBall(dc);
			// dusty counts as visited but never seen, so it appears in the grid with the unknown
			// profile image and its profile never opens.
			dc.GetCatWithId("dusty").TimesVisited = 1;   // visited, never seen
		});
		Load();
		Run("click A");
		Assert.Null(Go("A/Options"));   // a slot with a cat offers no options
		Run("click MenuButton", "click AlbumButton", "wait 0.2");
		Assert.Equal("beast dusty", Children("CatGrid"));
		Assert.Equal("Images/cats/profile_unknown", SpriteOf("CatGrid/dusty/CatImage"));

		Run("click CatGrid/dusty", "wait 0.2");
		Assert.Equal(ScreenButton.ButtonState.CLOSED, Get<ScreenButton>("CatProfile").State);
		Run("click CatGrid/beast", "wait 0.2");
		Assert.Equal(ScreenButton.ButtonState.OPEN, Get<ScreenButton>("CatProfile").State);
		Assert.Equal(Vector3.one, Go("CatProfile").transform.localScale);
		// beast has one visit, from the first cat that BeastOnTheBall scheduled.
		Assert.Equal(("Beast", "# of visits: 1"), (TextOf("CatName"), TextOf("TimesVisited")));
		Run("click ProfileBackButton");
		Assert.Equal(ScreenButton.ButtonState.CLOSED, Get<ScreenButton>("CatProfile").State);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ShutterWritesTheScreenNamedWithTheVisibleCatAndZoomStaysBetweenOneAndTwo()
	{
		SaveDone(BeastOnTheBall);
		Load();
		string folder = Path.Combine(dir, GlobalVariables.SCREENSHOTS_DIRECTORY);
		// Both shots must be written before the test goes on. WaitFor holds until two files exist
		// and the first of them decodes. The name carries the cat in view, beast, and the photo
		// has the screen's size. The extra shot is then deleted.
		Assert.Contains("analytics: picture_taken", Run("click CameraButton", "click ShutterButton"));
		Assert.NotNull(Go("Flash"));
		// A second shot a moment later is a photo of its own.
		Run("wait 0.1", "click ShutterButton", "wait 0.2");
		Texture2D photo = new Texture2D(2, 2);
		WaitFor(() => Directory.GetFiles(folder).Length == 2 && photo.LoadImage(File.ReadAllBytes(Directory.GetFiles(folder)[0])));
		string name = Path.GetFileName(Directory.GetFiles(folder)[0]);
		Assert.Matches(@"^screen_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d-\d{3}_beast\.jpg$", name);
		Assert.Equal((Screen.width, Screen.height), (photo.width, photo.height));
		File.Delete(Directory.GetFiles(folder).Single(f => Path.GetFileName(f) != name));

		Transform background = Go("Background").transform;
		// 40 pinches of 100 stop at a zoom of 2, and 40 pinches of −100 stop at 1. Two small
		// pinches give a zoom between 1.05 and 1.07, and leaving camera mode resets it to 1.
		for (int i = 0; i < 40; i++) {
			Run("pinch 100");
		}
		Assert.Equal(2f, background.localScale.x);
		for (int i = 0; i < 40; i++) {
			Run("pinch -100");
		}
		Assert.Equal(1f, background.localScale.x);
		Run("pinch 100", "pinch 100");
		Assert.InRange(background.localScale.x, 1.05f, 1.07f);
		Run("click BackButton", "wait 0.5");
		Assert.Equal(1f, background.localScale.x);

		// beast's profile lists that photo and not another cat's.
		File.Copy(Path.Combine(folder, name), Path.Combine(folder, "screen_2020-01-01_10-00-00_tiger.jpg"));
		Run("click MenuButton", "click AlbumButton", "wait 0.2", "click CatGrid/beast", "wait 0.2");
		// The profile matches photos by the cat id at the end of the file name, so the tiger copy
		// is left out.
		Assert.Equal(name, Get<GalleryImageScript>("CatProfile/GalleryPanel/ListOfImages/GalleryImage(Clone)").FileName);
		Assert.Single(Go("CatProfile/GalleryPanel/ListOfImages").transform);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void GalleryListsNewestFirstInBatchesAndSharesSavesAndDeletesAfterYes()
	{
		SaveDone(dc => { });
		Load();
		// With no photos the gallery shows its empty message and "0 pics".
		Run("click CameraButton", "click GalleryButton", "wait 0.2");
		Assert.NotNull(Go("Gallery/EmptyMessage/Text"));
		Assert.Equal("0 pics", TextOf("Gallery/Counter"));
		Run("click Gallery/CloseButton");

		string folder = Path.Combine(dir, GlobalVariables.SCREENSHOTS_DIRECTORY);
		byte[] jpeg = new Texture2D(8, 6).EncodeToJPG();
		// 12 photos named by seconds 00 to 11, with an empty cat id.
		for (int i = 0; i < 12; i++) {
			File.WriteAllBytes(Path.Combine(folder, string.Format("screen_2020-01-01_10-00-{0:00}_.jpg", i)), jpeg);
		}
		Run("click GalleryButton", "wait 0.5");
		string[] shown = Go("Gallery/ListOfImages").transform.Cast<Transform>().Select(t => t.GetComponent<GalleryImageScript>().FileName).ToArray();
		// Newest first in a batch of 10: Range(2, 10) gives 2 to 11, reversed to 11 down to 2.
		// That leaves 2 more for the load-more button, which stops reacting once everything is
		// loaded.
		Assert.Equal(Enumerable.Range(2, 10).Reverse().Select(i => string.Format("screen_2020-01-01_10-00-{0:00}_.jpg", i)), shown);
		Assert.Equal(("Load 2 more", "12 pics"), (TextOf("LoadMore/Text"), TextOf("Gallery/Counter")));
		Assert.Null(Go("Gallery/EmptyMessage/Text"));
		Run("click LoadMore", "wait 0.5");
		Assert.Equal(12, Go("Gallery/ListOfImages").transform.childCount);
		Assert.Equal("All loaded!", TextOf("LoadMore/Text"));
		Assert.Contains("nothing reacted", Run("click LoadMore"));

		string newest = shown[0], path = Path.Combine(folder, newest);
		Run("click Gallery/ListOfImages/GalleryImage(Clone)");
		// The first tile, the newest photo, opens full screen with the 8-pixel-wide image it was
		// written from.
		Assert.Equal(8f, Get<Image>("FullScreen/Image").sprite.rect.width);
		string shared = Run("click ShareFB", "click ShareTW");
		Assert.Contains("sharing: Facebook text \"" + GlobalVariables.SHARE_MESSAGE + "\" image " + path, shared);
		Assert.Contains("sharing: Twitter", shared);
		Assert.DoesNotContain("sharing: failed", shared);
		Run("click DownloadButton");
		// Download copies the photo byte for byte into the gallery folder under the same name.
		Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(Path.Combine(dir, "gallery", newest)));

		// No keeps the photo. Yes deletes the file, closes the full-screen view and drops the tile
		// and counter to 11.
		Run("click DeleteButton", "click DeleteImageNoButton", "wait 0.2");
		Assert.Null(Go("DeleteConfirmationPopUp"));
		Assert.True(File.Exists(path));
		Assert.Equal(12, Go("Gallery/ListOfImages").transform.childCount);
		Run("click DeleteButton", "click DeleteImageYesButton", "wait 0.2");
		WaitFor(() => !File.Exists(path));
		Assert.Null(Go("FullScreen"));
		Assert.Equal(11, Go("Gallery/ListOfImages").transform.childCount);
		Assert.Equal("11 pics", TextOf("Gallery/Counter"));
		Assert.Equal(11, Directory.GetFiles(folder).Length);

		// Reopened, the gallery loads a new first batch, and the old tiles' images are freed.
		Sprite old = Get<Image>("Gallery/ListOfImages/GalleryImage(Clone)/Image").sprite;
		Texture2D oldTexture = old.texture;
		Run("click Gallery/CloseButton", "click GalleryButton", "wait 0.5");
		Assert.Equal(10, Go("Gallery/ListOfImages").transform.childCount);
		// A destroyed UnityEngine.Object compares equal to null, so both the old sprite and its
		// texture must have been destroyed. Reopening shows a first batch of 10 of the 11 photos.
		Assert.True(old == null && oldTexture == null);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void SettingsTogglesAreSavedAndMusicOffMutesTheSoundtrack()
	{
		SaveDone(dc => { });
		Load();
		Run("click MenuButton", "click SettingsButton", "wait 0.1");
		Assert.True(Get<Toggle>("MusicToggle").isOn && Get<Toggle>("SoundToggle").isOn);
		Assert.False(Get<AudioSource>("SoundTrack").mute);
		// Each toggle logs its new state: music and sound go off, the gyroscope comes on. Music
		// off mutes SoundTrack, and with sound off the later taps play no audio.
		string log = Run("click MusicToggle", "click SoundToggle", "click GyroscopeToggle");
		Assert.Contains("analytics: music_changed state=False", log);
		Assert.Contains("analytics: sound_changed state=False", log);
		Assert.Contains("analytics: gyroscope_changed state=True", log);
		Assert.True(Get<AudioSource>("SoundTrack").mute);
		Assert.DoesNotContain("audio:", Run("click Settings/CloseButton", "click MenuButton"));

		// The tutorial is DONE, so Quit saves the three settings. Reloading keeps the soundtrack
		// muted.
		Host.Quit();
		var saved = Saved();
		Assert.Equal((false, false, true), (saved.GetProperty("isMusicOn").GetBoolean(), saved.GetProperty("isSoundOn").GetBoolean(), saved.GetProperty("isGyroscopeEnabled").GetBoolean()));
		Load();
		Assert.True(Get<AudioSource>("SoundTrack").mute);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void DebugSceneReportsEachItemWithCatsTestsAnAnimationAndDragSnapsBack()
	{
		// Every gift in coins: no diamond gift in a report leaves its diamond average at 0.
		Util.rand = new FixedDouble(0.99);
		string log = Load("Debug");
		Assert.Matches(@"(?m)^ball, c_av: \d+, c_sum_av: \d+, d_av: 0, d_sum_av: 0, ", log);
		foreach (ShopItem item in Dc.ShopItems) {
			// An item gets one report line when some cat can be attracted to it, and none
			// otherwise.
			int lines = Regex.Matches(log, "(?m)^" + item.Id + ", c_av: ").Count;
			Assert.True(lines == (Dc.GetAttractableCatsFor(item.Id).Count > 0 ? 1 : 0), item.Id + ": " + lines + " report lines");
		}

		// An empty id leaves its slot out of the activity log.
		TestingTools tools = Get<TestingTools>("TestingTools");
		// The ball fills the first slot of the activity log and the four empty ids leave theirs
		// blank, so no later slot shows a bracketed entry.
		tools.StartCoroutine(tools.LogActivityForItems("ball", "", "", "", ""));
		string activity = Run("wait 5");
		Assert.Matches(@"(?m)^\[\w+ p \] ,  ,  ,  , $", activity);
		Assert.DoesNotMatch(@"(?m)^\[.*\] , .*\[", activity);
		Assert.Empty(Host.Exceptions);

		Run("click DebugPlaceholder");
		// Tapping the placeholder adds a tester button whose text names a cat~item pair. Tapping
		// that button plays the pair's controller and scales the placeholder by the pair's entry
		// in AnimationScales, with z left at 1.
		string pair = TextOf("AnimationTesterButton(Clone)/Text");
		Run("click AnimationTesterButton(Clone)");
		GameObject placeholder = Go("DebugPlaceholder");
		Assert.Equal("Animation/cats/animationObjects/" + pair, placeholder.GetComponent<Animator>().runtimeAnimatorController.name);
		float scale = Dc.AnimationScales[pair];
		Assert.Equal(new Vector3(scale, scale, 1f), placeholder.transform.localScale);

		Vector3 start = Go("Draggable").transform.position;
		// The drag logs the point it reached, (100, 100), then the object snaps back to where it
		// started and blocks raycasts again.
		string drag = Run("drag Draggable 100 100");
		Assert.Contains("Draggable at (100, 100, 0)", drag);
		Assert.Equal(start, Go("Draggable").transform.position);
		Assert.True(Get<CanvasGroup>("Draggable").blocksRaycasts);
		Assert.Empty(Host.Exceptions);
	}
}
