/*
 * The start's scenes, built in code as the game's scene files would hold them: Bedroom (the room),
 * Test (the shop) and Debug (the developer tools). Each builder makes the objects under the names
 * and paths the scripts look up, with their components, inspector values, screen rects on a
 * 1080 x 1920 screen and button wiring. Positions are offsets from the parent's centre (the
 * screen's for a root). Prefabs are templates that the scripts' own Instantiate calls copy.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using VoxelBusters.NativePlugins.Demo;

/// <summary>
/// Builds each scene in code. Register hands Host one builder per scene name, and Host runs that
/// builder when the scene loads. Every builder first calls KeptObjects, then makes objects through
/// Make and its wrappers. Scripts are linked to one another by assigning their public fields.
/// Templates are roots marked through Host.MarkTemplate, and scripts copy them later.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order sets each toy's place in the shop grid: index i goes to column i % 5 and row i /
	/// 5. The 25 names fill five full rows. Each name is also the name of its shop button.
	/// </summary>
	static readonly string[] Toys = {
		"ball", "aquarium", "basketball", "balloon", "bed", "blanket", "book", "cardboard_box", "cushion",
		"fan", "grocery_bag", "hammock", "little_house", "hulahoop", "laptop", "mouse", "phone",
		"scratchpost", "slide", "whale_tent", "tiger_tent", "hamsterwheel", "whack_a_mouse", "yarn", "paint"
	};
	/// <summary>
	/// Seven names in a grid of four columns, so the second row holds three.
	/// </summary>
	static readonly string[] Food = { "tuna", "doughnut_box", "icecream", "catchews_deluxe", "catchews_regular", "milk", "water" };

	/// <summary>
	/// Program calls this before Host.LoadScene, so these three names are the ones a scene can be
	/// loaded by, including the first command-line argument.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Bedroom", BuildBedroom);
		Host.RegisterScene("Test", BuildShop);
		Host.RegisterScene("Debug", BuildDebug);
	}

	// SCENES

	static void BuildBedroom()
	{
		// Every builder starts with this, so the kept objects exist whichever scene is loaded
		// first.
		KeptObjects();

		// The room: two screens wide, scrolled to its middle; C, the table, is at its left end.
		GameObject background = Full("Background", null);
		// ClosePlacingModeButton is later wired to this script's ExitPlacingMode.
		PlacingModeScript placing = background.AddComponent<PlacingModeScript>();
		ScrollRect scroll = background.AddComponent<ScrollRect>();
		scroll.vertical = false;
		background.AddComponent<ScrollerScript>();
		PinchZoom pinch = background.AddComponent<PinchZoom>();
		pinch.scrollableItem = background;
		// PinchZoom starts off here, with the background set as what it would scale.
		pinch.enabled = false;
		// The room is 2160 wide and centred, so it spans -1080 to 1080 while the screen shows -540
		// to 540. Slot C at -800, 300 wide, covers -950 to -650 and is off screen until the room
		// scrolls.
		GameObject room = Make("Room", background, 0, 0, 2160, 1920);
		scroll.content = (RectTransform)room.transform;
		// A and B fall inside the visible middle; D at 800 lies past the right edge, mirroring C.
		Slot("A", room, -250, -150);
		Slot("B", room, 250, -150);
		Slot("C", room, -800, -250);
		Slot("D", room, 800, -150);

		// The inventory sits just below the screen and slides up by its own height to open.
		GameObject inventory = Make("Inventory", null, 0, -1260, 1080, 600);
		inventory.AddComponent<Image>();
		InventoryPanelScript inventoryScript = inventory.AddComponent<InventoryPanelScript>();
		GameObject itemsPanel = Make("ItemsPanel", inventory, 0, 80, 1040, 400);
		Picture("cat", itemsPanel, -380, 0, 240, 240);
		Make("items", itemsPanel, 100, 0, 760, 240);
		Make("DescriptionBox", inventory, 0, -210, 1040, 160);
		Label("EmptyInventoryMessage", inventory, 100, 80, 700, 200, "Nothing to place. Buy toys and food in the shop!");
		// The description template's children are added below, before the tile template refers to
		// it.
		GameObject description = Template("ItemDescription", 1040, 160);
		Label("ItemNameLabel", description, -380, 40, 260, 60);
		Label("ItemDescriptionBox", description, 200, 40, 600, 80);
		Picture("HealthBar", description, -380, -40, 260, 30).gameObject.AddComponent<HealthBarScript>();
		GameObject face = Template("CatFace", 60, 60);
		face.AddComponent<Image>();
		// Copies of the face template get their Image sprite set by CatLoversPanelScript, which is
		// why the template has an Image.
		Make("CatLoversPanel", description, 200, -40, 600, 70).AddComponent<CatLoversPanelScript>().catFacePrefab = face;
		GameObject tile = Template("InventoryItem", 200, 200);
		tile.AddComponent<Image>();
		InventoryItemScript tileScript = tile.AddComponent<InventoryItemScript>();
		// The tile has no Button yet, so Wire adds one whose click calls OnPressed.
		Wire(tile, tileScript, "OnPressed");
		tileScript.inventoryItemDescriptionPrefab = description;
		inventoryScript.invItemPrefab = tile;

		// The camera, with its flash over the whole screen (its Start hides it).
		GameObject flash = Full("Flash", null);
		flash.AddComponent<Image>();
		flash.AddComponent<FlashScript>();
		// The camera is handed the flash, the background, and later the buttons panel; the
		// camera's own buttons are wired to it further down.
		CameraScript camera = new GameObject("Camera").AddComponent<CameraScript>();
		camera.flash = flash;
		camera.backgroundObj = background;

		// Gifts.
		GameObject giftCanvas = Full("GiftCanvas", null);
		GameObject giftPanel = Panel("GiftPanel", giftCanvas);
		GiftView giftView = giftPanel.AddComponent<GiftView>();
		giftView.ListOfGifts = Make("ListOfGifts", giftPanel, 0, 100, 900, 1100);
		// The empty message sits at the same centre as ListOfGifts, in the same place as the list.
		giftView.EmptyPanel = Label("EmptyPanel", giftPanel, 0, 100, 900, 400, "No mementos yet. Cats leave them when they go.").gameObject;
		giftView.BottomPanel = Make("BottomPanel", giftPanel, 0, -620, 1000, 200);
		MakeButton("AcceptAllButton", giftView.BottomPanel, 0, 0, 400, 140, giftView, "OnAcceptAllPressed");
		GameObject icon = Template("FallingIcon", 80, 80);
		icon.AddComponent<Image>();
		icon.AddComponent<Rigidbody2D>().gravityScale = 800f;
		// The clip carries only a name, as Clip makes it.
		icon.AddComponent<AudioSource>().clip = Clip("coinFall");
		icon.AddComponent<FallingCoinScript>();
		GameObject gift = Template("Gift", 900, 160);
		gift.AddComponent<Image>();
		gift.AddComponent<CanvasGroup>();
		// The falling icon template goes to both the gift template and GiftView.
		gift.AddComponent<GiftItemScript>().fallingIconPrefab = icon;
		Picture("TypeIcon", gift, -380, 0, 120, 120);
		Label("From", gift, -80, 30, 400, 60);
		Picture("FromFace", gift, 160, 0, 100, 100);
		Label("Amount", gift, 280, 0, 120, 60);
		Picture("Currency", gift, 390, 0, 80, 80);
		giftView.GiftPrefab = gift;
		giftView.fallingIconPrefab = icon;

		// Album and the profile of a cat, whose own gallery lists that cat's photos.
		GameObject album = Panel("Album", null);
		AlbumView albumView = album.AddComponent<AlbumView>();
		albumView.catGrid = Make("CatGrid", album, 0, 0, 900, 1300);
		GameObject entry = Template("AlbumEntry", 250, 300);
		Wire(entry, entry.AddComponent<AlbumEntryScript>(), "OpenProfilePage");
		Picture("CatImage", entry, 0, 30, 220, 220);
		Label("Name", entry, 0, -120, 240, 50);
		albumView.catPrefab = entry;
		GameObject profile = Panel("CatProfile", null);
		CatProfilePanelScript profileScript = profile.AddComponent<CatProfilePanelScript>();
		// The profile starts CLOSED and at scale zero, the same pairing ScreenButtonAt uses for a
		// closed button.
		profile.AddComponent<ScreenButton>().initState = ScreenButton.InitState.CLOSED;
		profile.transform.localScale = Vector3.zero;
		Picture("CatImage", profile, -250, 500, 400, 400);
		GameObject descriptionPanel = Make("DescriptionPanel", profile, 200, 500, 500, 500);
		// The five labels sit at y 200, 100, 0, -100 and -200. At 80 high they leave 20 px gaps,
		// and the top one spans 160 to 240 inside the 500-high panel.
		string[] lines = { "CatName", "LastSeen", "TimesVisited", "Personality", "Description" };
		for (int i = 0; i < lines.Length; i++) {
			Label(lines[i], descriptionPanel, 0, 200 - 100 * i, 480, 80);
		}
		// One tile template and one full-screen view (built next) serve both the profile gallery
		// and the main gallery.
		GameObject galleryTile = Template("GalleryImage", 250, 250);
		Wire(galleryTile, galleryTile.AddComponent<GalleryImageScript>(), "OpenFullScreen");
		Picture("Image", galleryTile, 0, 0, 230, 230);
		GameObject fullScreen = BuildFullScreen();
		GalleryController profileGallery = Make("GalleryPanel", profile, 0, -300, 900, 800).AddComponent<GalleryController>();
		profileGallery.listOfImages = Make("ListOfImages", profileGallery.gameObject, 0, 0, 900, 800);
		profileGallery.galleryImagePrefab = galleryTile;
		profileGallery.fullScreenObj = fullScreen;
		MakeButton("ProfileBackButton", profile, -430, 730, 120, 120, profileScript, "OnBackButtonPressed");
		albumView.profilePagePanel = profile;

		// The gallery of every photo, in batches.
		GameObject gallery = Panel("Gallery", null);
		GalleryController galleryController = gallery.AddComponent<GalleryController>();
		// Only the main gallery loads in batches; the profile gallery keeps the field's default.
		galleryController.loadInBatches = true;
		galleryController.listOfImages = Make("ListOfImages", gallery, 0, 50, 900, 1200);
		// No target is passed, so this button gets no listener here; it starts hidden.
		galleryController.loadMore = MakeButton("LoadMore", gallery, 0, -700, 400, 120, null, null).gameObject;
		Label("Text", galleryController.loadMore, 0, 0, 380, 100);
		galleryController.loadMore.SetActive(false);
		galleryController.galleryImagePrefab = galleryTile;
		galleryController.fullScreenObj = fullScreen;
		// The empty message is centred where ListOfImages is, so it takes the list's place.
		EmptyMessage empty = Make("EmptyMessage", gallery, 0, 50, 800, 200).AddComponent<EmptyMessage>();
		empty.emptyMessage = Label("Text", empty.gameObject, 0, 0, 800, 200, "No pictures yet. Take some with the camera!").gameObject;
		empty.galleryPanel = gallery;
		Label("Counter", gallery, -300, 730, 300, 80).gameObject.AddComponent<GalleryImageCounterView>().galleryPanel = gallery;

		// Settings.
		GameObject settings = Panel("Settings", null);
		settings.AddComponent<SettingsView>();
		Label("Credits", settings, 0, 0, 900, 1200, "Credits: the cats, the shopkeepers and you.").gameObject.SetActive(false);
		GameObject soundPanel = Make("SoundPanel", settings, 0, 300, 900, 600);
		string[] toggles = { "SoundToggle", "MusicToggle", "GyroscopeToggle" };
		for (int i = 0; i < toggles.Length; i++) {
			// The three toggles sit at y 200, 0 and -200 inside the sound panel.
			Picture(toggles[i], soundPanel, 0, 200 - 200 * i, 600, 120).gameObject.AddComponent<Toggle>();
		}
		GameObject sidePanel = Make("SidePanel", settings, 0, -400, 900, 500);
		string[] buttons = { "RateUsButton", "FeedbackButton", "CreditsButton" };
		for (int i = 0; i < buttons.Length; i++) {
			// These buttons sit at y 150, 0 and -150, and none is wired in this builder.
			MakeButton(buttons[i], sidePanel, 0, 150 - 150 * i, 500, 120, null, null);
		}

		// A null parent makes both balance labels roots; the shop passes its own panel instead.
		Balances(null);

		// The screen buttons; CameraButton stands outside the panel, always shown, and says CLOSED.
		GameObject buttonsObj = Full("ButtonsPanel", null);
		ButtonsPanel panel = buttonsObj.AddComponent<ButtonsPanel>();
		ScreenButton.InitState open = ScreenButton.InitState.OPEN;
		ScreenButton.InitState closed = ScreenButton.InitState.CLOSED;
		// Only MenuButton and ItemsButton start OPEN (scale one). The other panel buttons start at
		// scale zero.
		Wire(ScreenButtonAt("MenuButton", buttonsObj, 440, 820, open), panel, "OnMenuButtonPressed");
		// Opens adds this button's Button itself, since ScreenButtonAt gives only an Image.
		// Buttons that call a script method get their Button from Wire instead.
		Opens(ScreenButtonAt("AlbumButton", buttonsObj, 440, 640, closed), album, () => albumView.UpdateView());
		Wire(ScreenButtonAt("ShopButton", buttonsObj, 440, 460, closed), panel, "OnShopButtonPressed");
		Opens(ScreenButtonAt("MementosButton", buttonsObj, 440, 280, closed), giftPanel, () => {
			giftView.UpdateViewPanel();
			giftView.UpdateLetters();
		});
		Opens(ScreenButtonAt("SettingsButton", buttonsObj, 440, 100, closed), settings, () => { });
		// ItemsButton and ShutterButton share the spot (0, -820), as BackButton and
		// ClosePlacingModeButton share (-380, 780). In each pair only one starts at scale one.
		Wire(ScreenButtonAt("ItemsButton", buttonsObj, 0, -820, open), inventoryScript, "OpenInventory");
		Opens(ScreenButtonAt("GalleryButton", buttonsObj, -380, -820, closed), gallery, () => {
			galleryController.FetchAllCatImages(null);
			galleryController.LoadImages();
		});
		Wire(ScreenButtonAt("ShutterButton", buttonsObj, 0, -820, closed), camera, "OnShutterButtonPressed");
		Wire(ScreenButtonAt("BackButton", buttonsObj, -380, 780, closed), camera, "OnCameraBackButtonPressed");
		Wire(ScreenButtonAt("ClosePlacingModeButton", buttonsObj, -380, 780, closed), placing, "ExitPlacingMode");
		// ScreenButtonAt zeroes the scale for CLOSED, so the next line sets it back to one.
		GameObject cameraButton = ScreenButtonAt("CameraButton", null, 380, -820, closed);
		cameraButton.transform.localScale = Vector3.one;
		Wire(cameraButton, camera, "OnCameraButtonPressed");
		// The inventory and the camera both get the whole buttons panel.
		inventoryScript.buttonsPanel = buttonsObj;
		camera.buttonsPanelObj = buttonsObj;

		// The side panels start hidden; each closes with its own button.
		foreach (GameObject side in new[] { album, giftPanel, gallery, settings }) {
			GameObject closing = side;
			MakeButton("CloseButton", side, 430, 730, 120, 120, null, null).onClick.AddListener(() => closing.SetActive(false));
			side.SetActive(false);
		}

		// The tutorial is built last, after every object it might point at exists; DontDestroy is
		// added to its root.
		BuildTutorial();
	}

	/// <summary>
	/// The shop, registered under the name Test.
	/// </summary>
	static void BuildShop()
	{
		KeptObjects();
		GameObject shop = Full("Shop", null);
		ShopSceneView view = shop.AddComponent<ShopSceneView>();

		GameObject bottom = Make("BottomPanel", shop, 0, -620, 1080, 680);
		bottom.AddComponent<ShopBottomPanel>();
		// The description label is nested inside the grey panel.
		Label("DescriptionBox", Picture("GreyPanel", bottom, 200, -40, 640, 400).gameObject, 0, 0, 600, 360);
		Picture("CashierCat", bottom, -340, 0, 300, 400).gameObject.AddComponent<Animator>();

		// The confirmation popup is handed the bottom panel as its itemDescription.
		GameObject popup = Panel("ConfirmationPopup", shop, 0, 140, 800, 700);
		PurchaseConfirmationPanel popupScript = popup.AddComponent<PurchaseConfirmationPanel>();
		popupScript.itemDescription = bottom;
		Picture("Item", popup, 0, 100, 250, 250);
		Label("Name", popup, 0, 280, 600, 80);
		Label("PriceDescription", popup, -40, -80, 200, 80);
		Picture("Currency", popup, 100, -80, 80, 80);
		MakeButton("YesButton", popup, -180, -250, 250, 120, popupScript, "OnPressedYes");
		MakeButton("NoButton", popup, 180, -250, 250, 120, popupScript, "OnPressedNo");

		// The toys in a grid of five columns, the food in one of four. Both panels stay active, as
		// ShopSceneView finds them by name; the tabs show one and hide the other by its scale.
		GameObject itemsPanel = Make("ItemsPanel", shop, 0, 210, 1080, 940);
		GameObject foodPanel = Make("FoodPanel", shop, 0, 210, 1080, 940);
		for (int i = 0; i < Toys.Length; i++) {
			// For example, i = 7 gives column 2 at -432 + 432 = 0 and row 1 at 376 - 188 = 188.
			// Columns fall at -432, -216, 0, 216 and 432, leaving 36 px between 180-wide buttons.
			// The top row, 160 high, spans 296 to 456 inside the 940-high panel.
			ShopItemButton(Toys[i], itemsPanel, -432 + 216 * (i % 5), 376 - 188 * (i / 5), popup);
		}
		for (int i = 0; i < Food.Length; i++) {
			// Columns fall at -405, -135, 135 and 405. For example, i = 6 lands at column 2 (135)
			// and row 1 (188).
			ShopItemButton(Food[i], foodPanel, -405 + 270 * (i % 4), 376 - 188 * (i / 4), popup);
		}
		itemsPanel.AddComponent<ScrollRect>();
		foodPanel.AddComponent<ScrollRect>();
		// The food panel starts hidden by a zero scale, leaving the toys showing.
		foodPanel.transform.localScale = Vector3.zero;
		Toggle itemsTab = Picture("Items", shop, -270, 760, 400, 120).gameObject.AddComponent<Toggle>();
		Toggle foodTab = Picture("Food", shop, 270, 760, 400, 120).gameObject.AddComponent<Toggle>();
		// Set before Tab adds the listeners, so turning it on here runs neither listener.
		itemsTab.isOn = true;
		// Each tab gets the mirrored listener, so either tab can show its panel and hide the
		// other's.
		Tab(itemsTab, itemsPanel, foodTab, foodPanel);
		Tab(foodTab, foodPanel, itemsTab, itemsPanel);

		MakeButton("HomeButton", shop, -420, 880, 160, 120, view, "OnHomeButtonPressed");
		Balances(shop);
	}

	/// <summary>
	/// The developer tools, registered under the name Debug.
	/// </summary>
	static void BuildDebug()
	{
		KeptObjects();
		TestingTools tools = new GameObject("TestingTools").AddComponent<TestingTools>();
		// These listeners are added at run time; each click starts the coroutine on the
		// TestingTools object.
		MakeButton("ActivityLogButton", null, -270, 850, 500, 120, null, null).onClick.AddListener(() =>
			tools.StartCoroutine(tools.LogActivityForItems("ball", "yarn", "bed", "book", "catchews_regular")));
		MakeButton("TimingLogButton", null, 270, 850, 500, 120, null, null).onClick.AddListener(() =>
			tools.StartCoroutine(tools.LogCatTimingStatsForAllItems()));
		GameObject placeholder = Picture("DebugPlaceholder", null, 0, 300, 400, 400).gameObject;
		placeholder.AddComponent<Animator>();
		// DebugPlaceholder gets the tester popup below; its click calls OnClick.
		DebugPlaceholder debugPlaceholder = placeholder.AddComponent<DebugPlaceholder>();
		Wire(placeholder, debugPlaceholder, "OnClick");

		GameObject popup = Panel("AnimationTesterPopup", null);
		AnimationTesterPopup tester = popup.AddComponent<AnimationTesterPopup>();
		tester.list = Make("List", popup, 0, -50, 900, 1400);
		GameObject testerButton = Template("AnimationTesterButton", 800, 100);
		Wire(testerButton, testerButton.AddComponent<AnimationTesterButton>(), "OnClick");
		Label("Text", testerButton, 0, 0, 780, 90);
		tester.buttonPrefab = testerButton;
		MakeButton("CloseButton", popup, 430, 730, 120, 120, tester, "Close");
		// The tester popup starts inactive, and its CloseButton calls the tester's Close.
		popup.SetActive(false);
		debugPlaceholder.popup = popup;

		GameObject draggable = Picture("Draggable", null, 0, -500, 200, 200).gameObject;
		draggable.AddComponent<CanvasGroup>();
		draggable.AddComponent<Drag>();

		// The three demos sit 360 apart along the bottom, each 300 wide.
		Make("AddressBookDemo", null, -360, -850, 300, 150).AddComponent<AddressBookDemo>();
		Make("BillingDemo", null, 0, -850, 300, 150).AddComponent<BillingDemo>();
		Make("CloudServicesDemo", null, 360, -850, 300, 150).AddComponent<CloudServicesDemo>();
	}

	// PARTS

	/// <summary>
	/// The objects that keep themselves alive; in a reloaded scene the copies destroy themselves.
	/// </summary>
	static void KeptObjects()
	{
		new GameObject("DataController").AddComponent<DataController>();
		SFXScript sfx = new GameObject("SFX").AddComponent<SFXScript>();
		// GetFields() returns only public fields. Each one typed AudioClip gets a clip named after
		// the field, so a new public clip field on SFXScript is filled with no change here.
		foreach (FieldInfo field in typeof(SFXScript).GetFields()) {
			if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(sfx, Clip(field.Name));
			}
		}
		GameObject soundTrack = new GameObject("SoundTrack");
		soundTrack.AddComponent<AudioSource>().clip = Clip("soundtrack");
		soundTrack.AddComponent<SoundTrackScript>();
	}

	static void BuildTutorial()
	{
		GameObject tutorial = Full("Tutorial", null);
		tutorial.AddComponent<TutorialScript>();
		tutorial.AddComponent<DontDestroy>();
		GameObject black = Full("BlackBackground", tutorial);
		black.AddComponent<CutOutGraphic>();
		// The mask starts as a 0 x 0 rect at the centre of the black background.
		Make("Mask", black, 0, 0, 0, 0).AddComponent<AnimationsScript>();
		GameObject tutorialPanel = Full("TutorialPanel", tutorial);
		GameObject box = Picture("ActionDescriptionBox", tutorialPanel, 0, -700, 1000, 300).gameObject;
		Label("DescriptionText", box, 0, 0, 940, 260);
		// The description box and the tutorial cat start hidden.
		box.SetActive(false);
		Picture("TutorialCat", tutorialPanel, -300, -380, 300, 300).gameObject.SetActive(false);
	}

	/// <summary>
	/// A slot of the room, named after its Placeholder id, with its item, cat and options.
	/// </summary>
	static void Slot(string id, GameObject room, float x, float y)
	{
		// The slot's own name is its id, such as A; its click calls the slot script's OnPressed.
		GameObject slot = Picture(id, room, x, y, 300, 300).gameObject;
		PlaceholderScript script = slot.AddComponent<PlaceholderScript>();
		Wire(slot, script, "OnPressed");
		Picture("Item", slot, 0, 0, 260, 260);
		// The cat child has an Animator and starts inactive.
		Make("Cat", slot, 0, 0, 300, 300).AddComponent<Animator>().gameObject.SetActive(false);
		// The options box is centred 250 above the slot and is 180 high, so its bottom is at 160,
		// just above the slot's top edge at 150.
		GameObject options = Picture("Options", slot, 0, 250, 320, 180).gameObject;
		Label("Price", options, -60, 45, 140, 70);
		Picture("Currency", options, 60, 45, 60, 60);
		MakeButton("RepairButton", options, -80, -45, 150, 80, script, "OnRepairPressed");
		MakeButton("PlaceBackButton", options, 80, -45, 150, 80, script, "OnPlaceBackPressed");
		options.SetActive(false);
	}

	static void ShopItemButton(string id, GameObject panel, float x, float y, GameObject popup)
	{
		// Each shop button is 180 x 160, named by its item id.
		GameObject item = Picture(id, panel, x, y, 180, 160).gameObject;
		ShopItemScript script = item.AddComponent<ShopItemScript>();
		Wire(item, script, "OnPressed");
		Label("Price", item, -20, -60, 100, 40);
		Picture("Currency", item, 50, -60, 40, 40);
		script.soldSign = Label("SoldSign", item, 0, 0, 160, 60, "SOLD").gameObject;
		script.soldSign.SetActive(false);
		script.confirmationPopup = popup;
	}

	static void Tab(Toggle tab, GameObject panel, Toggle other, GameObject otherPanel)
	{
		// If the toggled-off tab finds the other tab off too, it turns itself back on, so one tab
		// stays selected. When a turned-on tab sets the other off and that tab's listener runs
		// with on false, it finds this tab on and does nothing.
		tab.onValueChanged.AddListener(on => {
			if (on) {
				SFXScript.SFXController.OnShopTabPressed();
				other.isOn = false;
				otherPanel.transform.localScale = Vector3.zero;
				panel.transform.localScale = Vector3.one;
			} else if (!other.isOn) {
				tab.isOn = true;
			}
		});
	}

	static void Balances(GameObject parent)
	{
		Label("Coins", parent, -140, 900, 200, 80).gameObject.AddComponent<CoinView>();
		Label("Diamonds", parent, 120, 900, 200, 80).gameObject.AddComponent<DiamondView>();
	}

	/// <summary>
	/// One full-screen view is a root made once and shared by both galleries; it is returned so the
	/// callers can assign it.
	/// </summary>
	static GameObject BuildFullScreen()
	{
		GameObject view = Full("FullScreen", null);
		view.AddComponent<Image>();
		view.AddComponent<FullScreenView>();
		Picture("Image", view, 0, 100, 1000, 1400);
		GameObject buttons = Make("ButtonPanel", view, 0, -800, 1000, 160);
		string[] names = { "ShareFB", "ShareTW", "DeleteButton", "DownloadButton" };
		for (int i = 0; i < names.Length; i++) {
			// The four buttons sit at x -375, -125, 125 and 375, 250 apart.
			MakeButton(names[i], buttons, -375 + 250 * i, 0, 200, 140, null, null);
		}
		MakeButton("CloseButton", view, 440, 860, 140, 140, null, null);
		// The explicit 700 x 400 replaces Panel's default size.
		GameObject popup = Panel("DeleteConfirmationPopUp", view, 0, 0, 700, 400);
		DeleteImageConfirmationPanelScript popupScript = popup.AddComponent<DeleteImageConfirmationPanelScript>();
		Label("Question", popup, 0, 80, 600, 100, "Delete this picture?");
		MakeButton("DeleteImageYesButton", popup, -160, -100, 260, 120, null, null);
		MakeButton("DeleteImageNoButton", popup, 160, -100, 260, 120, popupScript, "OnPressedNo");
		popup.SetActive(false);
		return view;
	}

	// HELPERS

	/// <summary>
	/// A w x h object centred (x, y) from its parent's centre; a root when parent is null.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float w, float h)
	{
		GameObject go = new GameObject(name);
		// The cast throws InvalidCastException if the new object's transform is not a
		// RectTransform.
		RectTransform rect = (RectTransform)go.transform;
		if (parent != null) {
			// Passing false keeps the local values, and the position and size are set after
			// parenting, so they are measured from the parent.
			rect.SetParent(parent.transform, false);
		}
		rect.anchoredPosition = new Vector2(x, y);
		rect.sizeDelta = new Vector2(w, h);
		return go;
	}

	/// <summary>
	/// An object stretched over its parent (the screen for a root).
	/// </summary>
	static GameObject Full(string name, GameObject parent)
	{
		// With anchors at 0 and 1 and a sizeDelta of zero, the rect matches its parent's size
		// exactly.
		GameObject go = Make(name, parent, 0, 0, 0, 0);
		((RectTransform)go.transform).anchorMin = Vector2.zero;
		((RectTransform)go.transform).anchorMax = Vector2.one;
		return go;
	}

	/// <summary>
	/// A panel with a backdrop, by default 1000 x 1600 in the middle of the screen.
	/// </summary>
	static GameObject Panel(string name, GameObject parent, float x = 0, float y = 0, float w = 1000, float h = 1600)
	{
		return Picture(name, parent, x, y, w, h).gameObject;
	}

	static Image Picture(string name, GameObject parent, float x, float y, float w, float h)
	{
		return Make(name, parent, x, y, w, h).AddComponent<Image>();
	}

	static Text Label(string name, GameObject parent, float x, float y, float w, float h, string text = "")
	{
		Text label = Make(name, parent, x, y, w, h).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Template(string name, float w, float h)
	{
		// A template is a root marked through Host, which the scripts' Instantiate calls then
		// copy.
		GameObject go = Make(name, null, 0, 0, w, h);
		Host.MarkTemplate(go);
		return go;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// A button with an image, wired as the scene stores it to target's method when given.
	/// </summary>
	static Button MakeButton(string name, GameObject parent, float x, float y, float w, float h, Component target, string method)
	{
		Button button = Picture(name, parent, x, y, w, h).gameObject.AddComponent<Button>();
		// With no target, no listener is added; callers that pass null add run-time listeners
		// themselves or leave the button bare.
		if (target != null) {
			button.onClick.AddPersistentListener(target, method);
		}
		return button;
	}

	/// <summary>
	/// Gives the object a Button, if it has none, whose click calls target's method.
	/// </summary>
	static void Wire(GameObject go, Component target, string method)
	{
		(go.GetComponent<Button>() ?? go.AddComponent<Button>()).onClick.AddPersistentListener(target, method);
	}

	static GameObject ScreenButtonAt(string name, GameObject parent, float x, float y, ScreenButton.InitState initState)
	{
		GameObject go = Picture(name, parent, x, y, 160, 160).gameObject;
		go.AddComponent<ScreenButton>().initState = initState;
		// OPEN shows the button at scale one; CLOSED hides it at scale zero.
		go.transform.localScale = initState == ScreenButton.InitState.OPEN ? Vector3.one : Vector3.zero;
		return go;
	}

	/// <summary>
	/// A side button: its sound, then the panel shown and refreshed.
	/// </summary>
	static void Opens(GameObject button, GameObject panel, UnityAction refresh)
	{
		button.AddComponent<Button>().onClick.AddListener(() => {
			// The panel is activated before refresh runs, so the refresh works on an active panel.
			SFXScript.SFXController.OnSideButtonsPressed();
			panel.SetActive(true);
			refresh();
		});
	}
}
