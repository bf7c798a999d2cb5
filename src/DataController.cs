/*
 * Holds the whole game state for the running app and keeps one copy of it alive across scene
 * loads. On first start it loads the saved Model through Easy Save 2, or builds the starting cats,
 * shop items and four slots, then merges in any newer catalog entries, signs in to game services
 * and logs app_opened. Other scripts read and change balances, inventory, slots and gifts through
 * this class, and the static money, gift and music events let them refresh when those change.
 * Fixed per-item and per-cat tables (prices, currencies, health, worth, traits, texts, animation
 * scales) are rebuilt as string-keyed dictionaries on every call. When the app resumes,
 * PerformSync replays the missed time in fixed steps, moving cats in and out of slots, wearing
 * items down and creating gifts. On pause or destroy the model is saved, but only once the
 * tutorial is done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Firebase.Analytics;
using VoxelBusters.NativePlugins;

/// <summary>
/// Only one instance survives. The static field points at the first instance to run Awake, and any
/// later copy destroys its own GameObject, so every caller shares the same Model.
/// </summary>
public class DataController : MonoBehaviour {
	/// <summary>
	/// The surviving instance, set once in Awake and read through Controller. It stays null until
	/// some instance has awakened, so reading Controller earlier gives null.
	/// </summary>
	static DataController controller;

	/// <summary>
	/// All persisted state. It is loaded or created in Awake and written as one object by save.
	/// Every forwarding property reads through it, so using them before Awake has run throws
	/// NullReferenceException.
	/// </summary>
	Model model;

	/// <summary>
	/// Raised by AddGift, ClearGift and ClearGifts after the gift list changes. The event is
	/// static, so listeners subscribe without needing the instance.
	/// </summary>
	public delegate void GiftsUpdatedEvent ();
	public static event GiftsUpdatedEvent OnGiftsUpdated;

	/// <summary>
	/// Raised by the balance setters and by each method that changes model balances directly. Code
	/// that writes model.CoinBalance itself has to raise this event by hand.
	/// </summary>
	public delegate void MoneyUpdatedEvent ();
	public static event MoneyUpdatedEvent OnMoneyUpdated;

	/// <summary>
	/// Raised only by the IsMusicOn setter. Sound and gyroscope changes raise no event.
	/// </summary>
	public delegate void MusicUpdatedEvent ();
	public static event MusicUpdatedEvent OnMusicUpdated;

	/// <summary>
	/// The order of steps matters here. DontDestroyOnLoad runs first so the kept object outlives
	/// the scene, and load runs before signIn and analytics so the model exists before anything
	/// else runs. A second copy, for example from reloading a scene that holds this object, is
	/// destroyed and never loads a model.
	/// </summary>
	void Awake(){
		if (controller == null) {
			DontDestroyOnLoad (gameObject);
			controller = this;
			load ();
			signIn ();
			FirebaseAnalytics.LogEvent ("app_opened");
		} else if (controller != this) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Called by Unity when the app goes to the background (pause true) or comes back (false).
	/// Going away saves, if the tutorial is done. Coming back first catches up on the time that
	/// passed, then marks as seen any cat that the sync placed in a slot.
	/// </summary>
	public void OnApplicationPause(bool pause){
		if (pause) {
			tryAndSave ();
		} else {
			PerformSync ();
			UpdateSeen ();
		}
	}

	/// <summary>
	/// Also runs for a destroyed duplicate. That copy never loaded a model, so the null check in
	/// ShouldSave keeps it from saving anything.
	/// </summary>
	void OnDestroy(){
		tryAndSave ();
	}

	public static DataController Controller {
		get {
			return controller;
		}
	}

	/// <summary>
	/// Saving is held back until the tutorial reaches DONE, so half-finished tutorial state is not
	/// written by pause or destroy. SaveTutorialPoint is the one path that skips this check.
	/// </summary>
	public bool ShouldSave {
		get {
			return model != null && model.TutState == GlobalVariables.TutorialState.DONE;
		}
	}

	/// <summary>
	/// The setter accepts any value, including a negative one, and always raises OnMoneyUpdated so
	/// balance displays redraw.
	/// </summary>
	public int CoinBalance {
		get {
			return model.CoinBalance;
		}
		set {
			model.CoinBalance = value;
			if (OnMoneyUpdated != null) {
				OnMoneyUpdated ();
			}
		}
	}

	/// <summary>
	/// Works the same way as CoinBalance, but for diamonds. Paint and doughnut_box are bought and
	/// repaired with this balance.
	/// </summary>
	public int DiamondBalance {
		get {
			return model.DiamondBalance;
		}
		set {
			model.DiamondBalance = value;
			if (OnMoneyUpdated != null) {
				OnMoneyUpdated ();
			}
		}
	}

	public bool IsGyroscopeEnabled {
		get {
			return model.IsGyroscopeEnabled;
		}
		set {
			model.IsGyroscopeEnabled = value;
		}
	}

	/// <summary>
	/// Unlike IsSoundOn and IsGyroscopeEnabled, a change here raises OnMusicUpdated, so music
	/// players can start or stop at once.
	/// </summary>
	public bool IsMusicOn {
		get {
			return model.IsMusicOn;
		}
		set {
			model.IsMusicOn = value;
			if (OnMusicUpdated != null) {
				OnMusicUpdated ();
			}
		}
	}

	public bool IsSoundOn {
		get {
			return model.IsSoundOn;
		}
		set {
			model.IsSoundOn = value;
		}
	}


	public List<Placeholder> Placeholders {
		get {
			return model.Placeholders;
		}
	}

	public List<Cat> Cats {
		get {
			return model.Cats;
		}
	}

	public List<InventoryItem> InventoryItems {
		get {
			return model.InventoryItems;
		}
	}

	public List<ShopItem> ShopItems {
		get {
			return model.ShopItems;
		}
	}

	/// <summary>
	/// Uses the device's local hour. The ranges are 6–12 MORNING, 13–18 AFTERNOON, only hour 19 for
	/// SUNSET, and 20 through 5 for NIGHT. For example, 19:45 gives SUNSET and 20:00 gives NIGHT.
	/// </summary>
	public GlobalVariables.TimeState TimeOfDay {
		get {
			int hour = DateTime.Now.Hour;

			if(hour >= 6 && hour < 13){
				return GlobalVariables.TimeState.MORNING;
			}
			if(hour >= 13 && hour < 19){
				return GlobalVariables.TimeState.AFTERNOON;
			}
			if(hour >= 19 && hour < 20){
				return GlobalVariables.TimeState.SUNSET;
			}
			return GlobalVariables.TimeState.NIGHT;
		}
	}
		
	/// <summary>
	/// It rains only on days whose day-of-year number is an exact multiple of RAIN_FREQ_DAYS. With
	/// a value of 7, days 7, 14 and 21 rain and day 15 is sunny. DayOfYear starts again at 1 on
	/// January 1, so the count restarts each year.
	/// </summary>
	public GlobalVariables.WeatherState WeatherToday {
		get {
			int dayOfYear = DateTime.Now.DayOfYear;
			int modResult = dayOfYear % GlobalVariables.RAIN_FREQ_DAYS;

			if(modResult == 0){
				return GlobalVariables.WeatherState.RAINING;
			}
			return GlobalVariables.WeatherState.SUNNY;
		}
	}

	/// <summary>
	/// Salt works from 06:00 to 17:59 and Pepper the rest of the day. These limits differ from
	/// TimeOfDay, so at 18:30 it is AFTERNOON but Pepper is at the till.
	/// </summary>
	public GlobalVariables.CashierCat Cashier {
		get {
			int hour = DateTime.Now.Hour;

			if(hour >= 6 && hour < 18){
				return GlobalVariables.CashierCat.SALT;
			}
			return GlobalVariables.CashierCat.PEPPER;
		}
	}

	/// <summary>
	/// Keys have the form "catId~itemId", the same pair format that placeCat and removeCat log. A
	/// new dictionary is built on each read. Pairs that are not listed are simply absent, so
	/// lookups through the indexer throw KeyNotFoundException and callers should use TryGetValue or
	/// ContainsKey.
	/// </summary>
	public Dictionary<string, float> AnimationScales{
		get {
			Dictionary<string, float> result = new Dictionary<string, float>();
			result.Add("cinnamon~ball", 1.13f);
			result.Add("beast~ball", 1.4f);
			result.Add("dusty~ball", 1.13f);

			result.Add("jasper~basketball", 1.37f);
			result.Add("mango~basketball", 1.37f);

			result.Add("space~bed", 0.888f);
			result.Add("beast~bed", 1f);
			result.Add("cuddles~bed", 1f);

			result.Add("jasper~blanket", 1.3f);
			result.Add("brownie~blanket", 1.3f);
			result.Add("midnight~blanket", 1.3f);
			result.Add("cinnamon~blanket", 1.3f);
			result.Add("tiger~blanket", 1.3f);

			result.Add("buttons~book", 1.1f);
			result.Add("brownie~book", 1.3f);
			result.Add("jasper~book", 1.3f);
			result.Add("space~book", 1.3f);

			result.Add("dusty~cardboard_box", 1.5f);
			result.Add("nutmeg~cardboard_box", 1.5f);
			result.Add("dusk~cardboard_box", 1.5f);

			result.Add("midnight~cushion", 1.36f);
			result.Add("cuddles~cushion", 1.36f);
			result.Add("brownie~cushion", 1.36f);

			result.Add("king~fan", 1.4f);
			result.Add("midnight~fan", 1.4f);

			result.Add("cinnamon~grocery_bag", 1.6f);
			result.Add("brownie~grocery_bag", 1.7f);
			result.Add("storm~grocery_bag", 1.1f);

			result.Add("chiko~hammock", 1.7f);
			result.Add("pumpkin~hammock", 1.5f);
			result.Add("dusty~hammock", 1.5f);

			result.Add("winter~hamsterwheel", 1.7f);
			result.Add("tiger~hamsterwheel", 1.7f);
			result.Add("panther~hamsterwheel", 1.7f);

			result.Add("beast~hulahoop", 1.1f);
			result.Add("buttons~hulahoop", 1.1f);

			result.Add("hammer~laptop", 1.6f);
			result.Add("dusk~laptop", 1.455f);
			result.Add("winter~laptop", 1.455f);

			result.Add("winter~mouse", 1.7f);
			result.Add("pumpkin~mouse", 1.7f);

			result.Add("midnight~scratchpost", 2f);
			result.Add("beast~scratchpost", 2f);

			result.Add("chiko~slide", 2.1f);
			result.Add("panther~slide", 2.1f);

			result.Add("nutmeg~whale_tent", 1.425f);
			result.Add("space~whale_tent", 1.425f);
			result.Add("storm~whale_tent", 1.425f);
			result.Add("jasper~whale_tent", 1.425f);

			result.Add("tiger~tiger_tent", 1.425f);

			result.Add("king~whack_a_mouse", 1.4f);

			result.Add("tiger~yarn", 1.25f);
			result.Add("mango~yarn", 1.25f);

			result.Add("bobmeows~paint", 1.3f);
			result.Add("cuddles~paint", 1.3f);
			result.Add("mango~paint", 1.3f);

			result.Add("tiger~aquarium", 2f);
			result.Add("sofishticat~aquarium", 2f);
			result.Add("panther~aquarium", 2f);

			result.Add("dusty~little_house", 1.8f);
			result.Add("hammer~little_house", 1.8f);

			result.Add("dusty~catchews_regular", 1.3f);
			result.Add("tiger~catchews_regular", 1.3f);
			result.Add("king~catchews_regular", 1.3f);

			result.Add("pumpkin~catchews_deluxe", 1.3f);

			result.Add("brownie~doughnut_box", 1.35f);
			result.Add("nutmeg~doughnut_box", 1.35f);
			result.Add("chieffluffums~doughnut_box", 1.2f);

			result.Add("buttons~tuna", 0.9f);

			result.Add("chiko~icecream", 0.97f);
			result.Add("mango~icecream", 0.97f);

			result.Add("cinnamon~milk", 1.7f);

			result.Add("beast~water", 1.3f);

			return result;
		}
	}

	/// <summary>
	/// Keyed by item id alone and rebuilt on each read. This table has no phone entry, so an
	/// indexer lookup for that id throws.
	/// </summary>
	public Dictionary<string, float> StationaryItemScales{
		get {
			Dictionary<string, float> result = new Dictionary<string, float>();
			result.Add("bed", 1f);
			result.Add("ball", 1f);
			result.Add("blanket", 1f);
			result.Add("book", 1f);
			result.Add("basketball", 1.3f);
			result.Add("cardboard_box", 1f);
			result.Add("cushion", 1.05f);
			result.Add("fan", 1.1f);
			result.Add("hammock", 1.35f);
			result.Add("hulahoop", 1f);
			result.Add("mouse", 0.8f);
			result.Add("grocery_bag", 1.25f);
			result.Add("scratchpost", 1.65f);
			result.Add("slide", 1.25f);
			result.Add("whale_tent", 1.35f);
			result.Add("tiger_tent", 1.35f);
			result.Add("whack_a_mouse", 1.05f);
			result.Add("hamsterwheel", 2.1f);
			result.Add("yarn", 0.93f);
			result.Add("balloon", 1f);
			result.Add("aquarium", 1.3f);
			result.Add("little_house", 1.25f);
			result.Add("laptop", 0.9f);
			result.Add("paint", 0.8f);
			result.Add("catchews_regular", 1f);
			result.Add("catchews_deluxe", 1f);
			result.Add("doughnut_box", 0.93f);
			result.Add("tuna", 0.8f);
			result.Add("icecream", 1f);
			result.Add("milk", 1f);
			result.Add("water", 1f);

			return result;
		}
	}

	public GlobalVariables.TutorialState TutState {
		get {
			return model.TutState;
		}
		set {
			model.TutState = value;
		}
	}


	/// <summary>
	/// True when no owned item is waiting to be placed. That means every inventory item is placed,
	/// or the inventory is empty.
	/// </summary>
	public bool IsInventoryEmpty {
		get {
			foreach (InventoryItem item in model.InventoryItems) {
				if (item.IsPlaced == false) {
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// These four lookups pass straight through to the model. loadNewData treats a null result from
	/// the cat and shop lookups as "not yet present".
	/// </summary>
	public Cat GetCatWithId(string id){
		return model.GetCatWithId (id);
	}

	public ShopItem GetShopItemWithId(string id){
		return model.GetShopItemWithId (id);
	}

	public InventoryItem GetInventoryItemWithId(string id){
		return model.GetInventoryItemWithId (id);
	}

	public Placeholder GetPlaceholderWithId(string id){
		return model.GetPlaceholderWithId (id);
	}

	//CAT:
	public string GetCatNameForId(string id){
		Cat cat = model.GetCatWithId (id);
		return cat == null ? string.Empty : cat.Name;
	}

	/// <summary>
	/// Like the other per-cat tables, this one is rebuilt on every call and indexed directly. An id
	/// that is not listed throws KeyNotFoundException.
	/// </summary>
	public string GetCharacterFor(string catId){
		Dictionary<string, string> characters = new Dictionary<string, string> ();
		characters.Add("cinnamon", "Imaginative");
		characters.Add("jasper", "Naive");
		characters.Add("buttons", "Social");
		characters.Add("beast", "Confident");
		characters.Add("brownie", "Spoiled");
		characters.Add("chiko", "Affectionate");
		characters.Add("dusk", "Sneaky");
		characters.Add("dusty", "Curious");
		characters.Add("king", "Combative");
		characters.Add("midnight", "Calm");
		characters.Add("storm", "Cute");
		characters.Add("nutmeg", "Shy");
		characters.Add("space", "Sophisticated");
		characters.Add("tiger", "Active");
		characters.Add("winter", "Warm");
		characters.Add("cuddles", "Cuddly");
		characters.Add("hammer", "Macho");
		characters.Add("pumpkin", "Skilled");
		characters.Add("mango", "Sweet");
		characters.Add("panther", "Passionate");
		characters.Add("bobmeows", "Peaceful");
		characters.Add("chieffluffums", "Righteous");
		characters.Add("sofishticat", "Patient");

		return characters [catId];
	}

	/// <summary>
	/// The table values run from 10 to 80.
	/// </summary>
	public int GetStrengthFor(string catId){
		Dictionary<string, int> cats = new Dictionary<string, int> ();
		cats.Add("cinnamon", 20);
		cats.Add("jasper", 70);
		cats.Add("buttons", 60);
		cats.Add("beast", 50);
		cats.Add("brownie", 65);
		cats.Add("chiko", 40);
		cats.Add("dusk", 10);
		cats.Add("dusty", 60);
		cats.Add("king", 80);
		cats.Add("midnight", 30);
		cats.Add("storm", 40);
		cats.Add("nutmeg", 15);
		cats.Add("space", 30);
		cats.Add("tiger", 70);
		cats.Add("winter", 55);
		cats.Add("cuddles", 45);
		cats.Add("hammer", 70);
		cats.Add("pumpkin", 60);
		cats.Add("mango", 20);
		cats.Add("panther", 70);
		cats.Add("bobmeows", 50);
		cats.Add("chieffluffums", 50);
		cats.Add("sofishticat", 30);

		return cats [catId];
	}

	/// <summary>
	/// The table values run from 1 to 10. Several cats share each value.
	/// </summary>
	public int GetRarenessFor(string catId){
		Dictionary<string, int> cats = new Dictionary<string, int> ();
		cats.Add("cinnamon", 1);
		cats.Add("jasper", 2);
		cats.Add("buttons", 2);
		cats.Add("beast", 1);
		cats.Add("brownie", 2);
		cats.Add("chiko", 4);
		cats.Add("dusk", 7);
		cats.Add("dusty", 1);
		cats.Add("king", 8);
		cats.Add("midnight", 1);
		cats.Add("storm", 6);
		cats.Add("nutmeg", 4);
		cats.Add("space", 3);
		cats.Add("tiger", 1);
		cats.Add("winter", 3);
		cats.Add("cuddles", 4);
		cats.Add("hammer", 7);
		cats.Add("pumpkin", 4);
		cats.Add("mango", 2);
		cats.Add("panther", 7);
		cats.Add("bobmeows", 10);
		cats.Add("chieffluffums", 10);
		cats.Add("sofishticat", 10);

		return cats [catId];
	}

	/// <summary>
	/// Read by AddGift. Its result goes, together with the item's worth, into Util.PickGiftCurrency
	/// and Util.PickGiftAmount. Values run from 2 to 8.
	/// </summary>
	public int GetGenerousityFor(string catId){
		Dictionary<string, int> cats = new Dictionary<string, int> ();
		cats.Add("cinnamon", 7);
		cats.Add("jasper", 2);
		cats.Add("buttons", 6);
		cats.Add("beast", 5);
		cats.Add("brownie", 3);
		cats.Add("chiko", 6);
		cats.Add("dusk", 2);
		cats.Add("dusty", 4);
		cats.Add("king", 5);
		cats.Add("midnight", 6);
		cats.Add("storm", 5);
		cats.Add("nutmeg", 5);
		cats.Add("space", 8);
		cats.Add("tiger", 3);
		cats.Add("winter", 7);
		cats.Add("cuddles", 6);
		cats.Add("hammer", 4);
		cats.Add("pumpkin", 4);
		cats.Add("mango", 6);
		cats.Add("panther", 6);
		cats.Add("bobmeows", 5);
		cats.Add("chieffluffums", 5);
		cats.Add("sofishticat", 5);

		return cats [catId];
	}

	public string GetDescriptionForCat(string catId){
		Dictionary<string, string> cats = new Dictionary<string, string> ();
		cats.Add("cinnamon", "Likes to do people-watching and imagine their life stories.");
		cats.Add("jasper", "Likes to ride public transportations for free.");
		cats.Add("buttons", "Likes to organize group kitty meetings.");
		cats.Add("beast", "Likes to knock things off of high places.");
		cats.Add("brownie", "Likes to judge strangers on the streets.");
		cats.Add("chiko", "Likes to help those in need.");
		cats.Add("dusk", "Likes to hide in cramped spaces.");
		cats.Add("dusty", "Likes to explore every nook and cranny.");
		cats.Add("king", "Likes to challenge others to a dual");
		cats.Add("midnight", "Likes to reflect on the meaning of life.");
		cats.Add("storm", "Likes to be the center of attention.");
		cats.Add("nutmeg", "Likes to go hiking and collect treasures.");
		cats.Add("space", "Likes to take long walks on the beach.");
		cats.Add("tiger", "Likes to chase small animals to the ends of the earth.");
		cats.Add("winter", "Likes to travel to new places.");
		cats.Add("cuddles", "Likes to care for wild flowers.");
		cats.Add("hammer", "Likes to compete in everything.");
		cats.Add("pumpkin", "Likes to get complimented.");
		cats.Add("mango", "Likes to make friends with other animals.");
		cats.Add("panther", "Likes to try new things everyday.");
		cats.Add("bobmeows", "Likes to bond with small wild creatures.");
		cats.Add("chieffluffums", "Likes to give criminals a head start.");
		cats.Add("sofishticat", "Likes to look at the sea and daydream.");

		return cats [catId];
	}

	//SHOP-ITEM:
	public int GetPriceFor(string itemId){
		Dictionary<string, int> items = new Dictionary<string, int> ();
		items.Add("ball", 15);
		items.Add("aquarium", 170);
		items.Add("basketball", 55);
		items.Add("balloon", 20);
		items.Add("bed", 200);
		items.Add("blanket", 100);
		items.Add("book", 80);
		items.Add("cardboard_box", 40);
		items.Add("cushion", 120);
		items.Add("fan", 150);
		items.Add("grocery_bag", 15);
		items.Add("hammock", 150);
		items.Add("little_house", 350);
		items.Add("hulahoop", 70);
		items.Add("laptop", 300);
		items.Add("mouse", 75);
		items.Add("phone", 10);
		items.Add("scratchpost", 160);
		items.Add("slide", 240);
		items.Add("whale_tent", 160);
		items.Add("tiger_tent", 200);
		items.Add("hamsterwheel", 250);
		items.Add("whack_a_mouse", 90);
		items.Add("yarn", 20);

		items.Add("paint", 5);
        items.Add("catchews_regular", 10);
        items.Add("catchews_deluxe", 50);
		items.Add("icecream", 25);
        items.Add("doughnut_box", 3);
        items.Add("tuna", 30);
		items.Add("milk", 25);
		items.Add("water", 0);

		return items [itemId];
	}

	/// <summary>
	/// Only paint and doughnut_box are priced in diamonds. Every other listed id uses coins, and
	/// repairs reuse this same currency.
	/// </summary>
	public GlobalVariables.Currency GetPriceCurrencyFor(string itemId){
		Dictionary<string, GlobalVariables.Currency> items = new Dictionary<string, GlobalVariables.Currency> ();
		items.Add("ball", GlobalVariables.Currency.COIN);
		items.Add("aquarium", GlobalVariables.Currency.COIN);
		items.Add("basketball", GlobalVariables.Currency.COIN);
		items.Add("balloon", GlobalVariables.Currency.COIN);
		items.Add("bed", GlobalVariables.Currency.COIN);
		items.Add("blanket", GlobalVariables.Currency.COIN);
		items.Add("book", GlobalVariables.Currency.COIN);
		items.Add("cardboard_box", GlobalVariables.Currency.COIN);
		items.Add("cushion", GlobalVariables.Currency.COIN);
		items.Add("fan", GlobalVariables.Currency.COIN);
		items.Add("grocery_bag", GlobalVariables.Currency.COIN);
		items.Add("hammock", GlobalVariables.Currency.COIN);
		items.Add("little_house", GlobalVariables.Currency.COIN);
		items.Add("hulahoop", GlobalVariables.Currency.COIN);
		items.Add("laptop", GlobalVariables.Currency.COIN);
		items.Add("mouse", GlobalVariables.Currency.COIN);
		items.Add("phone", GlobalVariables.Currency.COIN);
		items.Add("scratchpost", GlobalVariables.Currency.COIN);
		items.Add("slide", GlobalVariables.Currency.COIN);
		items.Add("whale_tent", GlobalVariables.Currency.COIN);
		items.Add("tiger_tent", GlobalVariables.Currency.COIN);
		items.Add("hamsterwheel", GlobalVariables.Currency.COIN);
		items.Add("whack_a_mouse", GlobalVariables.Currency.COIN);
		items.Add("yarn", GlobalVariables.Currency.COIN);

		items.Add("paint", GlobalVariables.Currency.DIAMOND);
        items.Add("catchews_regular", GlobalVariables.Currency.COIN);
        items.Add("catchews_deluxe", GlobalVariables.Currency.COIN);
		items.Add("icecream", GlobalVariables.Currency.COIN);
        items.Add("doughnut_box", GlobalVariables.Currency.DIAMOND);
        items.Add("tuna", GlobalVariables.Currency.COIN);
		items.Add("milk", GlobalVariables.Currency.COIN);
		items.Add("water", GlobalVariables.Currency.COIN);

		return items [itemId];
	}

	/// <summary>
	/// A new list is built on every call, so callers such as Util.GetShuffledListOfCats can reorder
	/// it without changing later results. Balloon has an empty list, so canSpawnCats never finds a
	/// free cat for it.
	/// </summary>
	public List<string> GetAttractableCatsFor(string itemId){
		Dictionary<string, List<string>> items = new Dictionary<string, List<string>> ();
		items.Add("ball", new List<string> (new string[]{"cinnamon", "beast"}));
		items.Add("aquarium", new List<string> (new string[]{"tiger", "panther", "sofishticat"}));
		items.Add("basketball", new List<string> (new string[]{"jasper", "mango"}));
		items.Add("balloon", new List<string> (new string[]{}));
		items.Add("bed", new List<string> (new string[]{"space", "beast", "cuddles"}));
		items.Add("blanket", new List<string> (new string[]{"jasper", "midnight", "tiger", "cinnamon"}));
		items.Add("book", new List<string> (new string[]{"space", "buttons", "brownie", "jasper"}));
		items.Add("cardboard_box", new List<string> (new string[]{"dusty", "dusk", "nutmeg"}));
		items.Add("cushion", new List<string> (new string[]{"midnight", "cuddles", "brownie"}));
		items.Add("fan", new List<string> (new string[]{"king", "midnight"}));
		items.Add("grocery_bag", new List<string> (new string[]{"cinnamon", "storm", "brownie"}));
		items.Add("hammock", new List<string> (new string[]{"chiko", "pumpkin", "dusty"}));
		items.Add("little_house", new List<string> (new string[]{"hammer", "dusty"}));
		items.Add("hulahoop", new List<string> (new string[]{"beast", "buttons"}));
		items.Add("laptop", new List<string> (new string[]{"hammer", "dusk", "winter"}));
		items.Add("mouse", new List<string> (new string[]{"winter", "pumpkin"}));
		items.Add("phone", new List<string> (new string[]{"cuddles"}));
		items.Add("scratchpost", new List<string> (new string[]{"midnight", "beast"}));
		items.Add("slide", new List<string> (new string[]{"chiko", "panther"}));
		items.Add("whale_tent", new List<string> (new string[]{"nutmeg", "space", "jasper", "storm"}));
		items.Add("tiger_tent", new List<string> (new string[]{"tiger"}));
		items.Add("hamsterwheel", new List<string> (new string[]{"winter", "tiger", "panther"}));
		items.Add("whack_a_mouse", new List<string> (new string[]{"king"}));
		items.Add("yarn", new List<string> (new string[]{"tiger", "mango"}));

		items.Add("paint", new List<string> (new string[]{"cuddles", "bobmeows", "mango"}));
        items.Add("catchews_regular", new List<string> (new string[]{"dusty", "tiger", "king"}));
        items.Add("catchews_deluxe", new List<string> (new string[]{"pumpkin"}));
		items.Add("icecream", new List<string> (new string[]{"chiko", "mango"}));
        items.Add("doughnut_box", new List<string> (new string[]{"brownie", "nutmeg", "chieffluffums"}));
        items.Add("tuna", new List<string> (new string[]{"buttons"}));
		items.Add("milk", new List<string> (new string[]{"cinnamon"}));
		items.Add("water", new List<string> (new string[]{"beast"}));

		return items [itemId];
	}

	/// <summary>
	/// Exactly these seven ids count as FOOD. Every other id, including ones the tables do not
	/// list, is SINGLE. The type decides the repair price rule and the damage rule in
	/// deprecateItem.
	/// </summary>
	public GlobalVariables.ItemType GetItemTypeFor(string itemId){
		if (itemId == "tuna" || itemId == "doughnut_box" || itemId == "icecream" 
			|| itemId == "catchews_deluxe" || itemId == "catchews_regular" || itemId == "milk" || itemId == "water") {
			return GlobalVariables.ItemType.FOOD;
		}
		return GlobalVariables.ItemType.SINGLE;
	}

	public string GetDescriptionForItem(string itemId){
		Dictionary<string, string> items = new Dictionary<string, string> ();
		items.Add("ball", "Good ol' foam ball. A staple cat toy.");
		items.Add("aquarium", "A pretty aquarium. The lack of a lid is a little concerning.");
		items.Add("basketball", "A typical basketball to play hoops with.");
		items.Add("balloon", "A red balloon that looks like it will float away any second.");
		items.Add("bed", "A fluffy bed that gives the impression of sleeping on clouds.");
		items.Add("blanket", "A soft blanket, great for providing warmth and comfort.");
		items.Add("book", "It's a little disturbing to have cats read a book titled How to Conquer the World.");
		items.Add("cardboard_box", "Cats just can't resist getting themselves into boxes.");
		items.Add("cushion", "A squishy cushion with a calming green colour. Looks like it won't last long against the claws...");
		items.Add("fan", "Perfect for battling the hot weather.");
		items.Add("grocery_bag", "Great for doing groceries with, but giving it to the cats sounds more interesting.");
		items.Add("hammock", "A cozy hammock, great for relaxing.");
		items.Add("little_house", "A small house that is great for hiding inside and hanging out on the roof.");
		items.Add("hulahoop", "A very pink, very small hula hoop.");
		items.Add("laptop", "Surprisingly sophisticated for a laptop designed for cats.");
		items.Add("mouse", "A wind-up mouse toy that never seems to stop moving in circles.");
		items.Add("phone", "A nice CatPhone that would make even humans jealous.");
		items.Add("scratchpost", "A sturdy scratch post. This room will get quite noisy...");
		items.Add("slide", "A plastic slide that's barely big enough for cats.");
		items.Add("whale_tent", "A soft and cozy tent that gives the impression of being swallowed by a whale.");
		items.Add("tiger_tent", "A soft and cozy tent that gives the impression of being eaten by a tiger.");
		items.Add("hamsterwheel", "An exercising wheel for cats that reminds you of hamsters.");
		items.Add("whack_a_mouse", "A cute cat-version of the classic Whack-a-Mole game that are seen in arcades.");
		items.Add("yarn", "A wooly yarn, perfect for playful cats.");

		items.Add("paint", "A colourful set of paint with a large sheet of paper.");
        items.Add("catchews_regular", "Best for feeding cats on a budget.");
        items.Add("catchews_deluxe", "For feeding cats with a refined taste.");
		items.Add("icecream", "Cat-friendly ice cream, comes with three delicious flavours.");
        items.Add("doughnut_box", "A colourful box of doughnuts. Not the healthiest of options, but at least it's delicious.");
        items.Add("tuna", "A fancy tuna can with an irresistable taste.");
		items.Add("milk", "Delicious, nutritious, luxurious cat-conscious milk.");
		items.Add("water", "Just a bottle of water. Nothing more, nothing less.");

		return items [itemId];
	}

	/// <summary>
	/// An item's worth feeds the choice of gift currency and amount in AddGift, next to the cat's
	/// generosity.
	/// </summary>
	public int GetWorthFor(string itemId){
		Dictionary<string, int> items = new Dictionary<string, int> ();
		items.Add("ball", 2);
		items.Add("aquarium", 6);
		items.Add("basketball", 4);
		items.Add("balloon", 3);
		items.Add("bed", 4);
		items.Add("blanket", 3);
		items.Add("book", 3);
		items.Add("cardboard_box", 3);
		items.Add("cushion", 4);
		items.Add("fan", 4);
		items.Add("grocery_bag", 2);
		items.Add("hammock", 3);
		items.Add("little_house", 6);
		items.Add("hulahoop", 3);
		items.Add("laptop", 6);
		items.Add("mouse", 3);
		items.Add("phone", 5);
		items.Add("scratchpost", 4);
		items.Add("slide", 4);
		items.Add("whale_tent", 4);
		items.Add("tiger_tent", 6);
		items.Add("hamsterwheel", 6);
		items.Add("whack_a_mouse", 3);
		items.Add("yarn", 3);

		items.Add("paint", 4);
        items.Add("catchews_regular", 3);
        items.Add("catchews_deluxe", 5);
		items.Add("icecream", 3);
        items.Add("doughnut_box", 3);
        items.Add("tuna", 3);
		items.Add("milk", 3);
		items.Add("water", 3);

		return items [itemId];
	}

	/// <summary>
	/// This is the health an item is restored to by RepairItem, and the denominator of the
	/// worn-fraction sum in GetRepairPriceForItem.
	/// </summary>
	public int GetMaxHealthForItem(string itemId){
		Dictionary<string, int> items = new Dictionary<string, int> ();
		items.Add("ball", 30);
		items.Add("aquarium", 80);
		items.Add("basketball", 40);
		items.Add("balloon", 25);
		items.Add("bed", 100);
		items.Add("blanket", 70);
		items.Add("book", 60);
		items.Add("cardboard_box", 45);
		items.Add("cushion", 80);
		items.Add("fan", 70);
		items.Add("grocery_bag", 30);
		items.Add("hammock", 90);
		items.Add("little_house", 150);
		items.Add("hulahoop", 40);
		items.Add("laptop", 75);
		items.Add("mouse", 45);
		items.Add("phone", 50);
		items.Add("scratchpost", 75);
		items.Add("slide", 110);
		items.Add("whale_tent", 80);
		items.Add("tiger_tent", 100);
		items.Add("hamsterwheel", 85);
		items.Add("whack_a_mouse", 70);
		items.Add("yarn", 30);

		items.Add("paint", 45);
        items.Add("catchews_regular", 70);
        items.Add("catchews_deluxe", 90);
		items.Add("icecream", 40);
        items.Add("doughnut_box", 75);
        items.Add("tuna", 60);
		items.Add("milk", 30);
		items.Add("water", 40);

		return items [itemId];
	}

    /// <summary>
    /// Food repairs cost the full price. Other items cost a third of it, using integer division,
    /// but never less than 1. For example, bed 200 gives 66, ball 15 gives 5, phone 10 gives 3 and
    /// paint 5 gives 1. Water, being food priced at 0, gives 0.
    /// </summary>
    public int GetMaxRepairPrice(string itemId){
		if (GetItemTypeFor (itemId) == GlobalVariables.ItemType.FOOD) {
			return GetPriceFor (itemId);
		}
		return Mathf.Max(GetPriceFor (itemId) / 3, 1);
	}

	/// <summary>
	/// The maximum repair price is scaled by the fraction of health that is lost, then rounded up.
	/// For example, a bed at 50 of 100 health gives 66 × 0.5 = 33. At 99 of 100 it gives 66 × 0.01
	/// = 0.66, which rounds up to 1. At full health it gives 0. The id must name an inventory item
	/// as well as a table key, since Purchase passes the shop item's Id to the new InventoryItem.
	/// </summary>
	public int GetRepairPriceForItem(string itemId){
		InventoryItem item = GetInventoryItemWithId (itemId);
		return (int)(Math.Ceiling (GetMaxRepairPrice (itemId) * (1f - (float)item.Health / GetMaxHealthForItem (itemId))));
	}

    /// <summary>
    /// Repairs are always paid in the item's purchase currency.
    /// </summary>
    public GlobalVariables.Currency GetRepairCurrencyForItem(string itemId){
		return GetPriceCurrencyFor (itemId);
	}


	// Gifts //

	public List<Gift> Gifts {
		get {
			return model.Gifts;
		}
	}

	/// <summary>
	/// Currency is picked first because the amount depends on it. The new gift only joins the
	/// pending list; balances do not change until ClearGift or ClearGifts. removeCat calls this, so
	/// each cat leaving its slot produces one gift.
	/// </summary>
	public void AddGift(string catId, string itemId){
		Cat cat = model.GetCatWithId (catId);
		InventoryItem item = model.GetInventoryItemWithId (itemId);

		int generosity = GetGenerousityFor (catId);
		GlobalVariables.Currency currency = Util.PickGiftCurrency (generosity, GetWorthFor (itemId));
		int amount = Util.PickGiftAmount (generosity, GetWorthFor (itemId), currency);

		Gift gift = new Gift (catId, amount, currency);
		model.Gifts.Add (gift);

		FirebaseAnalytics.LogEvent ("gift_received", "amount", amount);

		if(OnGiftsUpdated != null){
			OnGiftsUpdated ();
		}
	}

	/// <summary>
	/// Credits the balance for the first gift whose Id matches, then removes it. Returning right
	/// after Remove ends the foreach, because going on to enumerate the changed list would throw
	/// InvalidOperationException. An unknown id changes nothing and raises no events. The balances
	/// are written on the model directly, so both events are raised here.
	/// </summary>
	public void ClearGift(string giftId){
		foreach (Gift gift in model.Gifts) {
			if (gift.Id == giftId) {
				if (gift.Currency == GlobalVariables.Currency.COIN) {
					model.CoinBalance += gift.Amount;
				} else if (gift.Currency == GlobalVariables.Currency.DIAMOND) {
					model.DiamondBalance += gift.Amount;
				}
				model.Gifts.Remove (gift);

				if (OnGiftsUpdated != null) {
					OnGiftsUpdated ();
				}
				if (OnMoneyUpdated != null) {
					OnMoneyUpdated ();
				}
				return;
			}
		}
	}

	/// <summary>
	/// Every gift is credited first, and the list is cleared only after the loop, so it is never
	/// changed while being enumerated. Both events fire even when there were no gifts.
	/// </summary>
	public void ClearGifts(){
		
		foreach (Gift gift in model.Gifts) {
			if (gift.Currency == GlobalVariables.Currency.COIN) {
				model.CoinBalance += gift.Amount;
			} else if (gift.Currency == GlobalVariables.Currency.DIAMOND) {
				model.DiamondBalance += gift.Amount;
			}
		}
		model.Gifts.Clear ();

		if (OnGiftsUpdated != null) {
			OnGiftsUpdated ();
		}
		if (OnMoneyUpdated != null) {
			OnMoneyUpdated ();
		}
	}

	//CURRENCY:

	public void IncreaseBalance(int amount = 50){
		if(model.CoinBalance < 9900){
			model.CoinBalance += amount;
		}
		if (OnMoneyUpdated != null) {
			OnMoneyUpdated ();
		}
	}

	/// <summary>
	/// Compares the price only with the balance of the item's own currency, so having plenty of
	/// coins does not help with a diamond item.
	/// </summary>
	public bool CanAfford(string itemId){
		ShopItem item = model.GetShopItemWithId (itemId);
		if ((GetPriceCurrencyFor (itemId) == GlobalVariables.Currency.COIN && model.CoinBalance < GetPriceFor (itemId)) 
			|| (GetPriceCurrencyFor (itemId) == GlobalVariables.Currency.DIAMOND && model.DiamondBalance < GetPriceFor (itemId))) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Charging happens only after CanAfford passes, so a balance never goes negative through this
	/// path. Each successful purchase appends a new InventoryItem built from the shop entry, marks
	/// the shop item as bought, and logs item_purchased. It returns false with no change when the
	/// player cannot afford the item.
	/// </summary>
	public bool Purchase(string itemId){
		ShopItem item = model.GetShopItemWithId (itemId);
		if (!CanAfford (itemId)) {
			return false;
		}

		if (GetPriceCurrencyFor (itemId) == GlobalVariables.Currency.COIN) {
			model.CoinBalance -= GetPriceFor (itemId);
		} else if (GetPriceCurrencyFor (itemId) == GlobalVariables.Currency.DIAMOND) {
			model.DiamondBalance -= GetPriceFor (itemId);
		}
		item.IsBought = true;

		InventoryItem newItem = new InventoryItem (item.Id, item.Name);
		model.InventoryItems.Add (newItem);

		FirebaseAnalytics.LogEvent ("item_purchased", "item", itemId);

		if (OnMoneyUpdated != null) {
			OnMoneyUpdated ();
		}
		return true;
	}

	//DIALOGUES:

	public string GetRandomSayingFromCat(){
		List<string> examplesSalt = new List<string> ();
		List<string> examplesPepper = new List<string> ();

		//SALT:
		examplesSalt.Add ("It's a nice weather today, isn't it?");
		examplesSalt.Add ("Feel free to browse around!");
		examplesSalt.Add ("It taking a lot of self control to resist climbing into that box right now...");
		examplesSalt.Add ("Pepper was supposed to wipe the windows... *grumble grumble*");
		examplesSalt.Add ("Just gonna mop the floor here...");
		examplesSalt.Add ("Don't mind me, I'm just gonna dust all the shelves.");
		examplesSalt.Add ("Thanks for supporting a local business!");
		examplesSalt.Add ("We're currently working hard to expand our Home and Extras department!");
		examplesSalt.Add ("Let me know if you need help with anything.");
		examplesSalt.Add ("It's been a busy day!");
		examplesSalt.Add ("You should visit more often, it gets lonely without you!");

		//PEPPER:
		examplesPepper.Add ("So bored...");
		examplesPepper.Add ("So sleepy.");
		examplesPepper.Add ("I also accept ear scratches as payment. Nah, just kidding......you can still scratch my ears though.");
		examplesPepper.Add (" ... ");
		examplesPepper.Add ("I'm currently procrastinating on my cleaning duties...I'll start after you leave.");
		examplesPepper.Add ("I can't wait for my nap time.");
		examplesPepper.Add ("Lately we've been busy with expanding our supplies for the Home and Extras departments.");
		examplesPepper.Add ("Take your time, the store is pretty slow right now anyways.");
		examplesPepper.Add ("Wanna split this donut with me? Just don't tell Salt.");
		examplesPepper.Add ("We got an awesome new ladder if you need to reach the higher shelves.");

		switch(Cashier){
		case GlobalVariables.CashierCat.SALT:
			int saltIndex = Util.rand.Next (examplesSalt.Count);
			return examplesSalt [saltIndex];
		case GlobalVariables.CashierCat.PEPPER:
		default:
			int pepperIndex = Util.rand.Next (examplesPepper.Count);
			return examplesPepper [pepperIndex];
		}
	}

	/// <summary>
	/// Both tables are rebuilt on every call. During Salt's hours the text comes from
	/// descriptionsMeow, and at all other hours from descriptionsPepper. An id with no entry in the
	/// chosen table throws KeyNotFoundException.
	/// </summary>
	public string ItemDescriptionByCashier(string itemId){

		Dictionary<string, string> descriptionsMeow = new Dictionary<string, string>();
		Dictionary<string, string> descriptionsPepper = new Dictionary<string, string>();

		//MEOW:
		descriptionsMeow.Add ("bed", "This soft and cozy bed is the best for curling up and sleeping! ");
		descriptionsMeow.Add ("ball", "A bouncy foam ball that’s super fun for throwing and squishing!");
		descriptionsMeow.Add ("blanket", "This is a super-soft blanket that offers extra warmth and comfort. ");
		descriptionsMeow.Add ("book", "This best-selling book is helping me achieve my maximum potential! As the best shop clerk in the world!");
		descriptionsMeow.Add ("basketball", "It’s super bouncy, with an extra-soft and durable rubber cover.");
		descriptionsMeow.Add ("cardboard_box", "Cardboard boxes have so many uses, like mailing, storing, and for hiding inside!");
		descriptionsMeow.Add ("cushion", "It’s made extra fluffy for cats! We just love lounging around on comfy things.");
		descriptionsMeow.Add ("fan", "This quiet fan is great for cooling down on a hot day!");
		descriptionsMeow.Add ("hammock", "Very sturdy hammock, perfect for lounging and swinging around.");
		descriptionsMeow.Add ("hulahoop", "It's a cute little hula hoop!");
		descriptionsMeow.Add ("mouse", "This battery-operated mouse is great for keeping your cats’ hunting skills honed! ");
		descriptionsMeow.Add ("grocery_bag", "Reusable bag, great for carrying your groceries home. ");
		descriptionsMeow.Add ("scratchpost", "The tall post allows for full vertical stretching while keeping your cats’ claws groomed!");
		descriptionsMeow.Add ("slide", "A fun slide for a playful time indoors!");
		descriptionsMeow.Add ("whale_tent", "A soft, fluffy tent that is perfect for cats to rest in. It’s shaped like a cute whale!");
		descriptionsMeow.Add ("tiger_tent", "It's a cute and cozy tent shaped like a tiger.");
		descriptionsMeow.Add ("whack_a_mouse", "This motorized whack-a-mouse is for stimulating your cats’ hunting nature. You never know which mouse is going to pop out!");
		descriptionsMeow.Add ("hamsterwheel", "With this wheel, exercising indoors is easier than ever before!");
		descriptionsMeow.Add ("yarn", "This light, fluffy, 100% wool yarn is a classic cats’ toy! ");
		descriptionsMeow.Add ("balloon", "Sorry, the balloons are coming soon! ");
        descriptionsMeow.Add ("aquarium", "A nice aquarium with cute accessories and two goldfish. It'll create a lovely atmosphere for your room!");
        descriptionsMeow.Add ("little_house", "A nice, cozy house for your cats to play in.");
        descriptionsMeow.Add ("laptop", "The latest CatBook! I can’t wait until I save enough money to get my paws on one!");
        descriptionsMeow.Add ("paint", "Unleash your cats' artistic potential with this paint! It comes with a roll of paper!");

		//PEPPER:
		descriptionsPepper.Add ("bed", "It really feels like you’re sleeping on clouds. The round shape also gives that feeling of extra protection. ");
		descriptionsPepper.Add ("ball", "The foam material makes it feel really good to chew on. ");
		descriptionsPepper.Add ("blanket", "Blankets are great for wrapping yourself around and forgetting about what’s going on in the outside world.");
		descriptionsPepper.Add ("book", "It’s titled ‘How to Conquer the World’. It’s a best-seller for some reason. ");
		descriptionsPepper.Add ("basketball", "It’s definitely too big for any cat-sized basketball players...");
		descriptionsPepper.Add ("cardboard_box", "No, we’re not selling you shipping boxes we get for our inventory, get outta here...");
		descriptionsPepper.Add ("cushion", "Not only is it comfy to sleep on, but it’s also great for cuddling with. Not that I’ve done it. I heard it. From... a friend.");
		descriptionsPepper.Add ("fan", "If you can’t afford any air conditioning, I guess this is your next best thing to keep yourself cool.");
		descriptionsPepper.Add ("hammock", "It’s great if you want to look like you have not a care in the world.");
		descriptionsPepper.Add ("hulahoop", "Relive your childhood memories, and burn some calories while you’re at it.");
		descriptionsPepper.Add ("mouse", "The way this toy runs around is as annoying as the real mouse, AND we can’t eat it. Which makes it twice more annoying.");
		descriptionsPepper.Add ("grocery_bag", "Don't forget to take it with you to do your groceries. You'll look more environmentally consious.");
		descriptionsPepper.Add ("scratchpost", "A great outlet for cats to relieve stress. Sure beats having your furniture become the victims.");
		descriptionsPepper.Add ("slide", "Sure, it looks childish. But can you really resist sliding down? It's actually pretty fun.");
		descriptionsPepper.Add ("whale_tent", "It’s soft, fluffy and shaped like a whale. What more do you want?");
		descriptionsPepper.Add ("tiger_tent", "I guess there's some sense of comfort associated with sleeping inside the mouth of a tiger...");
		descriptionsPepper.Add ("whack_a_mouse", "I don’t mean to brag, but my high score on this game is 89.");
		descriptionsPepper.Add ("hamsterwheel", "It's a nice alternative to running outside since there's no one around to judge you for stopping after 5 minutes.");
		descriptionsPepper.Add ("yarn", "This yarn is a total cliche, but some cats seem to like it.");
		descriptionsPepper.Add ("balloon", "We're working on getting these balloons on stock.");
        descriptionsPepper.Add ("aquarium", "In hindsight, we probably should've stocked aquariums with a lid at least...");
        descriptionsPepper.Add ("little_house", "Give your cats the temporary joy of homeownership with this nice and sturdy house.");
        descriptionsPepper.Add ("laptop", "The screen was designed to specifically prevent scratches. Trust me, I checked. Lots of times.");
        descriptionsPepper.Add ("paint", "It seems silly to leave paint for cats, but... hey, at least it's water soluble.");

		//MEOW FOODS:
        descriptionsMeow.Add ("catchews_regular", "For your cat-feeding needs on a budget. Who can complain?");
		descriptionsMeow.Add ("catchews_deluxe", "For a balanced, nutritious meal that’s also very tasty. You can’t beat Catchews Deluxe! ");
		descriptionsMeow.Add ("doughnut_box", "A box of donuts, filled with a variety of different flavours. I shouldn’t be drooling over it during my shift....");
		descriptionsMeow.Add ("tuna", "Give your cats a healthy alternative with this tasty can of tuna.");
		descriptionsMeow.Add ("icecream", "Delicious frozen treat, loved by young and old alike. Comes with three different flavours.");
		descriptionsMeow.Add ("milk", "This delicious drink is loved by everyone. This one is made for cats like Pepper who can't handle lactose!");
		descriptionsMeow.Add ("water", "This Catchews brand water is on the house!");

		//PEPPER FOODS:
        descriptionsPepper.Add ("catchews_regular", "If you really use your imagination, it almost tastes like the Deluxe version. ");
        descriptionsPepper.Add ("catchews_deluxe", "Apparently they had to go through a lot of hoops for their food to be qualified as ‘deluxe’.");
		descriptionsPepper.Add ("doughnut_box", "For the amount of calories they have, their delectable taste is almost illegal.");
		descriptionsPepper.Add ("tuna", "This tuna can is also human-friendly, so it’s a good emergency food if you’re desperate. ");
		descriptionsPepper.Add ("icecream", "Dessert with a rich, creamy taste. I know it’s good, but just don’t eat it too fast...");
		descriptionsPepper.Add ("milk", "Milk is great, especially ones that don't give me horrible indigestion like this one.");
		descriptionsPepper.Add ("water", "It's just water. Our basic need for life. So it's free.");

		switch(Cashier){
		case GlobalVariables.CashierCat.SALT:
            return descriptionsMeow [itemId];
        default:
            return descriptionsPepper [itemId];
		}
	}

	/// <summary>
	/// Works the same way as CanAfford, but against the current repair price. A fully healthy item
	/// costs 0, so it always passes.
	/// </summary>
	public bool CanAffordRepair(string itemId){
		InventoryItem item = model.GetInventoryItemWithId (itemId);
		if ((GetRepairCurrencyForItem(itemId) == GlobalVariables.Currency.COIN && model.CoinBalance < GetRepairPriceForItem (itemId)) 
			|| (GetRepairCurrencyForItem (itemId) == GlobalVariables.Currency.DIAMOND && model.DiamondBalance < GetRepairPriceForItem (itemId))) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Puts beast into the slot holding the ball; if several slots hold one, the last in list order
	/// wins. The arrival counts as a normal visit, so both the ball and the food item lose health.
	/// UpdateSeen then marks beast as seen.
	/// </summary>
	public void ScheduleFirstCat(){
		Placeholder firstSlot = null;
		Cat firstCat = model.GetCatWithId ("beast");

		foreach (Placeholder p in model.Placeholders) {
			if (p.PlacedItemId == "ball") {
				firstSlot = p;
			}
		}
		placeCat (firstSlot, firstCat);
		UpdateSeen ();
	}

	/// <summary>
	/// Turns the time since LastSync into whole steps of SYNC_INTERVAL_MIN minutes. If less than
	/// one step has passed, it returns without touching LastSync, so short gaps add up until they
	/// fill a step.
	/// </summary>
	public void PerformSync(){
		if (model.TutState != GlobalVariables.TutorialState.DONE) {
			Debug.Log ("can't perform sync during tutorial");
			return;
		}

		DateTime nextSync = model.LastSync.AddMinutes (GlobalVariables.SYNC_INTERVAL_MIN);

		if(nextSync >= DateTime.Now){
			return;
		}

		// Worked example with a 10-minute step, LastSync at 12:00 and the time now 12:35. Steps
		// run at 12:10, 12:20 and 12:30, then 12:40 fails the test, so three steps run. LastSync
		// then becomes 12:35, and the five leftover minutes are dropped.
		while(nextSync < DateTime.Now){
			// Once no food is left and no cat is in a slot, later steps cannot change anything:
			// nothing can spawn without food, and nothing can leave. So the catch-up stops early.
			if (IsFoodPresent == false && IsAnyCatPresent == false) {
				break;
			}

			// Slots are handled in list order. A cat placed in an earlier slot is already marked
			// present, so a later slot in the same step skips it.
			foreach (Placeholder placeholder in model.Placeholders) {
				dropzoneSync (placeholder);
			}

			nextSync = nextSync.AddMinutes (GlobalVariables.SYNC_INTERVAL_MIN);
		}

		model.LastSync = DateTime.Now;
	}

	/// <summary>
	/// Only records the placement and logs it; no cat arrives until the next sync step. It does not
	/// check the slot type or the slot's current state, and it always returns true.
	/// </summary>
	public bool PlaceItem(string placeholderId, string itemId){
		Placeholder slot = model.GetPlaceholderWithId (placeholderId);
		InventoryItem item = model.GetInventoryItemWithId (itemId);

		item.IsPlaced = true;
		slot.PlacedItemId = itemId;
		slot.State = GlobalVariables.SlotState.HAS_ITEM;

        FirebaseAnalytics.LogEvent ("item_placed", "item", itemId);

		return true;
	}

	/// <summary>
	/// The price is read before it is deducted, and health is restored only when the balance
	/// covered it. Otherwise it returns false and changes nothing.
	/// </summary>
	public bool RepairItem(string itemId){
		bool hasBalance = false;
		InventoryItem item = model.GetInventoryItemWithId (itemId);

		if (GetRepairCurrencyForItem (itemId) == GlobalVariables.Currency.COIN && model.CoinBalance >= GetRepairPriceForItem (itemId)) {
			model.CoinBalance -= GetRepairPriceForItem (itemId);
			hasBalance = true;
		} else if (GetRepairCurrencyForItem (itemId) == GlobalVariables.Currency.DIAMOND && model.DiamondBalance >= GetRepairPriceForItem (itemId)) {
			model.DiamondBalance -= GetRepairPriceForItem (itemId);
			hasBalance = true;
		}

		if (hasBalance) {
			item.Health = GetMaxHealthForItem (itemId);
			FirebaseAnalytics.LogEvent ("item_fixed", "item", itemId);
			if (OnMoneyUpdated != null) {
				OnMoneyUpdated ();
			}
		}
		return hasBalance;
	}

	/// <summary>
	/// Looks for a slot that holds this item and is in HAS_ITEM state; a slot with a cat present is
	/// not matched. If more than one matches, the last in list order is emptied.
	/// </summary>
	public void PlaceItemBack(string itemId){
		InventoryItem item = model.GetInventoryItemWithId (itemId);
		Placeholder slot = null;

		foreach (Placeholder p in model.Placeholders) {
			if(p.State == GlobalVariables.SlotState.HAS_ITEM && p.PlacedItemId == item.Id){
				slot = p;
			}
		}

		item.IsPlaced = false;
		slot.PlacedItemId = string.Empty;
		slot.State = GlobalVariables.SlotState.EMPTY;

        FirebaseAnalytics.LogEvent ("item_placed_back", "item", itemId);
	}

	/// <summary>
	/// An empty FoodItemId means no food is set. Otherwise the food counts as present until
	/// deprecateItem wears its health down to 0.
	/// </summary>
	public bool IsFoodPresent {
		get {
			string itemId = model.FoodItemId;
			if (itemId == string.Empty) {
				return false;
			}

			InventoryItem item = model.GetInventoryItemWithId (itemId);
			return item.Health != 0;
		}
	}

	public bool IsAnyCatPresent {
		get {
			foreach (Placeholder slot in model.Placeholders) {
				if(slot.State == GlobalVariables.SlotState.HAS_CAT_WITH_ITEM){
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Joins the ids of visible slots that have a cat, in slot order, with underscores. For
	/// example, two cats give "beast_tiger", and no cats give an empty string.
	/// </summary>
	public string GetAllVisibleCatsString(){
		string result = string.Empty;
		foreach(Placeholder placeholder in model.Placeholders){
			if (placeholder.IsVisible && placeholder.CurrentCatId != string.Empty) {
				if (result != string.Empty) {
					result += "_";
				}
				result += placeholder.CurrentCatId;
			}
		}
		return result;
	}

	/// <summary>
	/// Marks a cat as seen only while it is in a slot with state HAS_CAT_WITH_ITEM. That is why
	/// resuming and ScheduleFirstCat call it right after cats are placed.
	/// </summary>
	public void UpdateSeen(){
		foreach(Placeholder placeholder in model.Placeholders){
			if (placeholder.State == GlobalVariables.SlotState.HAS_CAT_WITH_ITEM &&
				model.GetCatWithId(placeholder.CurrentCatId).Seen == false) {
				model.GetCatWithId (placeholder.CurrentCatId).Seen = true;
			}
		}
	}

	//TUTORIAL:
	public void SaveTutorialPoint(){
		save ();
	}

	/// <summary>
	/// loadNewData runs in both branches. On a fresh model, water is already in the initial list
	/// and is skipped, while sofishticat is added. An older save gains both if they were missing.
	/// </summary>
	void load(){
		if(ES2.Exists(GlobalVariables.DATA_FILE)) {
			model = ES2.Load<Model>(GlobalVariables.DATA_FILE);
		} else {
			model = new Model ();
            loadInitialData();
		}

        loadNewData ();
	}

	/// <summary>
	/// Used by pause and destroy, and applies the ShouldSave rule.
	/// </summary>
	void tryAndSave(){
		if (ShouldSave) {
			save ();
		}
	}

    /// <summary>
    /// Writes the whole model to DATA_FILE, overwriting the previous save.
    /// </summary>
    void save(){
		if(model != null){
			ES2.Save(model, GlobalVariables.DATA_FILE);
		}
	}

    /// <summary>
    /// Entries are added only when their id is missing, so catalog items can be added later without
    /// resetting the saved state of existing cats and shop items.
    /// </summary>
    void loadNewData(){
		if (model == null) {
			Debug.Log ("model is null, can't add new data");
			return;
		}

        List<ShopItem> newItems = getNewItems();
        foreach (ShopItem item in newItems) {
            if (GetShopItemWithId (item.Id) == null) {
                model.ShopItems.Add (item);
            }
        }

        List<Cat> newCats = getNewCats ();
		foreach (Cat cat in newCats) {
			if (GetCatWithId (cat.Id) == null) {
				model.Cats.Add (cat);
			}
		}
    }

	List<ShopItem> getNewItems(){
		List<ShopItem> newItems = new List<ShopItem> ();

		newItems.Add (new ShopItem ("water", "Water"));

		return newItems;
	}

	List<Cat> getNewCats(){
		List<Cat> newCats = new List<Cat> ();

		newCats.Add (new Cat ("sofishticat", "Sofishticat"));

		return newCats;
	}

	/// <summary>
	/// Sets up a new game: 22 cats, the full shop, and four slots, where C takes food and A, B and
	/// D take single items. Balances, inventory and gifts keep whatever the Model constructor gives
	/// them.
	/// </summary>
	void loadInitialData(){
		List<Cat> cats = new List<Cat> ();
		cats.Add (new Cat ("cinnamon", "Cinnamon"));
		cats.Add (new Cat ("jasper", "Jasper"));
		cats.Add (new Cat ("buttons", "Buttons"));
		cats.Add (new Cat ("beast", "Beast"));
		cats.Add (new Cat ("brownie", "Brownie"));
		cats.Add (new Cat ("chiko", "Chiko"));
		cats.Add (new Cat ("dusk", "Dusk"));
		cats.Add (new Cat ("dusty", "Dusty"));
		cats.Add (new Cat ("king", "King"));
		cats.Add (new Cat ("midnight", "Midnight"));
		cats.Add (new Cat ("storm", "Storm"));
		cats.Add (new Cat ("nutmeg", "Nutmeg"));
		cats.Add (new Cat ("space", "Space"));
		cats.Add (new Cat ("tiger", "Tiger"));
		cats.Add (new Cat ("winter", "Winter"));
		cats.Add (new Cat ("cuddles", "Cuddles"));
		cats.Add (new Cat ("hammer", "Hammer"));
		cats.Add (new Cat ("pumpkin", "Pumpkin"));
		cats.Add (new Cat ("mango", "Mango"));
		cats.Add (new Cat ("panther", "Panther"));
		cats.Add (new Cat ("bobmeows", "Bob Meows"));
		cats.Add (new Cat ("chieffluffums", "Chief Fluffums"));

		List<ShopItem> items = new List<ShopItem> ();
		items.Add (new ShopItem ("ball", "Ball"));
		items.Add (new ShopItem ("aquarium", "Aquarium"));
		items.Add (new ShopItem ("basketball", "Basketball"));
		items.Add (new ShopItem ("balloon", "Balloon"));
		items.Add (new ShopItem ("bed", "Bed"));
		items.Add (new ShopItem ("blanket", "Blanket"));
		items.Add (new ShopItem ("book", "Book"));
		items.Add (new ShopItem ("cardboard_box", "Cardboard Box"));
		items.Add (new ShopItem ("cushion", "Cushion"));
		items.Add (new ShopItem ("fan", "Fan"));
		items.Add (new ShopItem ("grocery_bag", "Grocery Bag"));
		items.Add (new ShopItem ("hammock", "Hammock"));
		items.Add (new ShopItem ("little_house", "House"));
		items.Add (new ShopItem ("hulahoop", "Hula Hoop"));
		items.Add (new ShopItem ("laptop", "Laptop"));
		items.Add (new ShopItem ("mouse", "Mouse Toy"));
		items.Add (new ShopItem ("phone", "Catphone"));
		items.Add (new ShopItem ("scratchpost", "Scratch Post"));
		items.Add (new ShopItem ("slide", "Slide"));
		items.Add (new ShopItem ("whale_tent", "Whale Tent"));
		items.Add (new ShopItem ("tiger_tent", "Tiger Tent"));
		items.Add (new ShopItem ("hamsterwheel", "Wheel"));
		items.Add (new ShopItem ("whack_a_mouse", "Whack a Mouse"));
		items.Add (new ShopItem ("yarn", "Yarn"));
		items.Add (new ShopItem ("paint", "Paint"));
		items.Add (new ShopItem ("catchews_regular", "Catchews"));
		items.Add (new ShopItem ("catchews_deluxe", "Catchews Deluxe"));
		items.Add (new ShopItem ("icecream", "Ice Cream"));
		items.Add (new ShopItem ("doughnut_box", "Box of Doughnuts"));
		items.Add (new ShopItem ("tuna", "Tuna"));
		items.Add (new ShopItem ("milk", "Milk"));
		items.Add (new ShopItem ("water", "Water"));

		List<Placeholder> placeholders = new List<Placeholder> ();
		placeholders.Add (new Placeholder ("A", GlobalVariables.Slot.SINGLE));
		placeholders.Add (new Placeholder ("B", GlobalVariables.Slot.SINGLE));
		placeholders.Add (new Placeholder ("C", GlobalVariables.Slot.FOOD));
		placeholders.Add (new Placeholder ("D", GlobalVariables.Slot.SINGLE));

		model.ShopItems = items;
		model.Placeholders = placeholders;
		model.Cats = cats;
	}

	/// <summary>
	/// Runs once per slot on each sync step. A slot with a cat may lose it. A slot holding only an
	/// item may gain at most one cat, tried in shuffled order, and the first cat not already
	/// present that passes Util.ShouldPlaceCat is placed. Slots in any other state are left alone.
	/// </summary>
	void dropzoneSync(Placeholder slot){
		switch (slot.State) {
		case GlobalVariables.SlotState.HAS_CAT_WITH_ITEM:
			bool shouldRemoveCat = Util.ShouldRemoveCat (slot.PlacedItemId, slot.CurrentCatId);
			if (shouldRemoveCat) {
				removeCat (slot);
			}
			break;
		case GlobalVariables.SlotState.HAS_ITEM:
			if (canSpawnCats(slot) == false) {
				break;
			}
			List<string> catIds = Util.GetShuffledListOfCats (GetAttractableCatsFor (slot.PlacedItemId));
			foreach (string catId in catIds) {
				Cat cat = model.GetCatWithId (catId);
				if (cat.IsPresent) {
					continue;
				}
				bool shouldPlaceCat = Util.ShouldPlaceCat (slot.PlacedItemId, catId);
				if (shouldPlaceCat) {
					placeCat (slot, cat);
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// LastCatWithAnimation takes the old CurrentCatId, which is an empty string when the slot was
	/// emptied by removeCat. Each arrival wears down both the placed item and the current food
	/// item, adds to the cat's visit count, and records this cat among the item's attracted cats.
	/// </summary>
	void placeCat(Placeholder slot, Cat cat){
		InventoryItem item = model.GetInventoryItemWithId (slot.PlacedItemId);
		InventoryItem foodItem = model.GetInventoryItemWithId (model.FoodItemId);

		slot.LastCatWithAnimation = slot.CurrentCatId;
		slot.CurrentCatId = cat.Id;
		slot.State = GlobalVariables.SlotState.HAS_CAT_WITH_ITEM;

		cat.IsPresent = true;
		cat.TimesVisited++;
		cat.LastMet = DateTime.Now;

		item.AddAttractedCatIfNew (cat.Id);

		deprecateItem (item, cat);
		deprecateItem (foodItem, cat);

        string pair = cat.Id + "~" + item.Id;
		FirebaseAnalytics.LogEvent ("cat_arrived", "pair", pair);
	}

	/// <summary>
	/// The gift is made before the slot is cleared, because it needs both the cat id and the item
	/// id. The slot goes back to HAS_ITEM, so it can attract a new cat on the next step.
	/// </summary>
	void removeCat(Placeholder slot){
		Cat cat = model.GetCatWithId (slot.CurrentCatId);
		InventoryItem item = model.GetInventoryItemWithId (slot.PlacedItemId);

		AddGift (cat.Id, item.Id);

		cat.LastMet = DateTime.Now;
		cat.IsPresent = false;

		slot.CurrentCatId = string.Empty;
		slot.State = GlobalVariables.SlotState.HAS_ITEM;

		string pair = cat.Id + "~" + item.Id;
		FirebaseAnalytics.LogEvent ("cat_removed", "pair", pair);
	}

	/// <summary>
	/// Food loses a fixed 5 health per visit; other items lose a value from Util.PickDamageValue.
	/// Health is floored at 0. For example, milk at 30 health lasts 6 visits, and health 3 with
	/// damage 5 becomes 0.
	/// </summary>
	void deprecateItem(InventoryItem item, Cat cat){
		int damageValue;
		if (GetItemTypeFor (item.Id) == GlobalVariables.ItemType.FOOD) {
			damageValue = 5;
		} else {
			damageValue = Util.PickDamageValue (item.Id, cat.Id);
		}

		if (item.Health <= damageValue) {
			item.Health = 0;
		} else {
			item.Health = item.Health - damageValue;
		}
	}

	/// <summary>
	/// A cat can spawn only if all of these hold: the placed item exists and has health above 0,
	/// the slot holds only an item, food is present, and at least one attractable cat is not
	/// already in another slot. For example, a balloon has no attractable cats, so this always
	/// returns false for it.
	/// </summary>
	bool canSpawnCats(Placeholder placeholder){
		InventoryItem item = model.GetInventoryItemWithId (placeholder.PlacedItemId);

		if (item == null) {
			return false;
		}
		bool anyCatAvailable = false;

		foreach (string catId in GetAttractableCatsFor(placeholder.PlacedItemId)) {
			Cat cat = model.GetCatWithId (catId);
			if (!cat.IsPresent) {
				anyCatAvailable = true;
			}
		}
		return item.Health != 0
			&& placeholder.State == GlobalVariables.SlotState.HAS_ITEM 
			&& IsFoodPresent
			&& anyCatAvailable;
	}

    /// <summary>
    /// Called once from Awake. An already signed-in user only logs signed_in. Otherwise it starts
    /// authentication, which reports back later through a callback.
    /// </summary>
    void signIn(){
		if (isUserSignedIn ()) {
			Debug.Log ("user is signed in");
			FirebaseAnalytics.LogEvent ("signed_in");
		} else {
			Debug.Log ("user is not signed in");
			authenticate ();
		}
	}

	void signOut(){
		if (isUserSignedIn ()) {
			Debug.Log ("Signing out");
			unAuthenticate ();
		} else {
			Debug.Log ("User is already signed out");
		}
	}

	/// <summary>
	/// Reads the Voxel Busters game-services local user's state at the moment of the call.
	/// </summary>
	bool isUserSignedIn()
	{
		return NPBinding.GameServices.LocalUser.IsAuthenticated;
	}

	/// <summary>
	/// The sign-out result arrives later in the callback and is only written to the log.
	/// </summary>
	void unAuthenticate(){
		NPBinding.GameServices.LocalUser.SignOut((bool _success, string _error)=>
			{
			if (_success)
			{
				Debug.Log ("Local user is signed out successfully!");
			} else {
				Debug.Log ("Request to signout local user failed.");
				Debug.Log ("Sign out error "+ _error);
			}
			});
	}

	/// <summary>
	/// Runs asynchronously. The callback logs signed_in or sign_in_error to Firebase, so analytics
	/// show whether automatic sign-in at startup succeeded.
	/// </summary>
	void authenticate()
	{
		NPBinding.GameServices.LocalUser.Authenticate((bool _success, string _error)=>
			{
			if (_success)
			{
				FirebaseAnalytics.LogEvent ("signed_in");
			} else {
				FirebaseAnalytics.LogEvent ("sign_in_error");
				Debug.Log ("Sign-In Failed with error " + _error);
			}
			});
	}
}
