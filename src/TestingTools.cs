/*
 * Developer simulations of how shop items wear down under cat visits, all written to the debug
 * log. Each routine repeatedly asks Util whether a cat takes a free item and how much damage it
 * deals, looping until the item's max health is used up. The coroutines advance one step per
 * frame, while the probability report runs in a single call. Only the probability report for every
 * shop item starts automatically, from Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestingTools : MonoBehaviour {

	void Start () {
		LogProbabilityStatsForAllItems ();
	}

	/// <summary>
	/// Steps four item slots and a food slot together, one step per frame, until every slot's
	/// health is spent; an empty id leaves that slot out. In each step an occupied slot
	/// asks whether its cat leaves, marked 'l', and only then is damage taken off its health. An
	/// empty slot tries shuffled attractable cats and marks the first one accepted with 'p', or
	/// logs '[- 10 min -]' if none accept. Slots go in order, so a cat placed earlier in a step is
	/// excluded from later slots.
	/// </summary>
	public IEnumerator LogActivityForItems(string itemOne, string itemTwo, string itemThree, string itemFour, string food ) {
		Debug.Log ("outputting results for: " + itemOne + " " + itemTwo + " " + itemThree + " " + itemFour + " and food: " + food);
		int hpOne = itemOne == string.Empty ? 0 : DataController.Controller.GetMaxHealthForItem (itemOne);
		int hpTwo = itemTwo == string.Empty ? 0 : DataController.Controller.GetMaxHealthForItem (itemTwo);
		int hpThree = itemThree == string.Empty ? 0 : DataController.Controller.GetMaxHealthForItem (itemThree);
		int hpFour = itemFour == string.Empty ? 0 : DataController.Controller.GetMaxHealthForItem (itemFour);
		int hpFood = food == string.Empty ? 0 : DataController.Controller.GetMaxHealthForItem (food);
		string catOne = string.Empty;
		string catTwo = string.Empty;
		string catThree = string.Empty;
		string catFour = string.Empty;
		string catFood = string.Empty;

		// Health can drop below zero because damage is subtracted whole. The loop continues while
		// any slot still has positive health, and spent slots keep being stepped.
		while (hpOne > 0 || hpTwo > 0 || hpThree > 0 || hpFour > 0 || hpFood > 0) {
			string output = string.Empty;

			// item one
			if (itemOne != string.Empty) {
				if (catOne != string.Empty) {
					bool shouldRemove = Util.ShouldRemoveCat (itemOne, catOne);
					if (shouldRemove) {
						hpOne -= Util.PickDamageValue (itemOne, catOne);
						output += "[" + catOne + " l ]";
						catOne = string.Empty;
					} else {
						output += "[" + catOne + "]";
					}
				} else {
					bool placedSomeone = false;
					List<string> attractableCats = DataController.Controller.GetAttractableCatsFor (itemOne);
					List<string> shuffledCats = Util.GetShuffledListOfCats (attractableCats);
					foreach (string cat in shuffledCats) {
						// A cat may sit on only one slot at a time, so cats already on any slot
						// are skipped.
						if (cat == catOne || cat == catTwo || cat == catThree || cat == catFour || cat == catFood) {
							continue;
						}
						bool shouldPlace = Util.ShouldPlaceCat (itemOne, cat);
						if (shouldPlace) {
							output += "[" + cat + " p ]";
							catOne = cat;
							placedSomeone = true;
							break;
						}
					}
					if (!placedSomeone) {
						output += "[- 10 min -]";
					}
				}
			}
			output += " , ";

			// item two
			if (itemTwo != string.Empty) {
				if (catTwo != string.Empty) {
					bool shouldRemove = Util.ShouldRemoveCat (itemTwo, catTwo);
					if (shouldRemove) {
						hpTwo -= Util.PickDamageValue (itemTwo, catTwo);
						output += "[" + catTwo + " l ]";
						catTwo = string.Empty;
					} else {
						output += "[" + catTwo + "]";
					}
				} else {
					bool placedSomeone = false;
					List<string> attractableCats = DataController.Controller.GetAttractableCatsFor (itemTwo);
					List<string> shuffledCats = Util.GetShuffledListOfCats (attractableCats);
					foreach (string cat in shuffledCats) {
						if (cat == catOne || cat == catTwo || cat == catThree || cat == catFour || cat == catFood) {
							continue;
						}
						bool shouldPlace = Util.ShouldPlaceCat (itemTwo, cat);
						if (shouldPlace) {
							output += "[" + cat + " p ]";
							placedSomeone = true;
							catTwo = cat;
							break;
						}
					}
					if (!placedSomeone) {
						output += "[- 10 min -]";
					}
				}
			}
			output += " , ";

			// item three
			if (itemThree != string.Empty) {
				if (catThree != string.Empty) {
					bool shouldRemove = Util.ShouldRemoveCat (itemThree, catThree);
					if (shouldRemove) {
						hpThree -= Util.PickDamageValue (itemThree, catThree);
						output += "[" + catThree + " l ]";
						catThree = string.Empty;
					} else {
						output += "[" + catThree + "]";

					}
				} else {
					bool placedSomeone = false;
					List<string> attractableCats = DataController.Controller.GetAttractableCatsFor (itemThree);
					List<string> shuffledCats = Util.GetShuffledListOfCats (attractableCats);
					foreach (string cat in shuffledCats) {
						if (cat == catOne || cat == catTwo || cat == catThree || cat == catFour || cat == catFood) {
							continue;
						}
						bool shouldPlace = Util.ShouldPlaceCat (itemThree, cat);
						if (shouldPlace) {
							output += "[" + cat + " p ]";
							placedSomeone = true;
							catThree = cat;
							break;
						}
					}
					if (!placedSomeone) {
						output += "[- 10 min -]";
					}
				}
			}
			output += " , ";

			// item four
			if (itemFour != string.Empty) {
				if (catFour != string.Empty) {
					bool shouldRemove = Util.ShouldRemoveCat (itemFour, catFour);
					if (shouldRemove) {
						hpFour -= Util.PickDamageValue (itemFour, catFour);
						output += "[" + catFour + " l ]";
						catFour = string.Empty;
					} else {
						output += "[" + catFour + "]";
					}
				} else {
					bool placedSomeone = false;
					List<string> attractableCats = DataController.Controller.GetAttractableCatsFor (itemFour);
					List<string> shuffledCats = Util.GetShuffledListOfCats (attractableCats);
					foreach (string cat in shuffledCats) {
						if (cat == catOne || cat == catTwo || cat == catThree || cat == catFour || cat == catFood) {
							continue;
						}
						bool shouldPlace = Util.ShouldPlaceCat (itemFour, cat);
						if (shouldPlace) {
							output += "[" + cat + " p ]";
							placedSomeone = true;
							catFour = cat;
							break;
						}
					}
					if (!placedSomeone) {
						output += "[- 10 min -]";
					}
				}
			}
			output += " , ";


			// food
			if (food != string.Empty) {
				if (catFood != string.Empty) {
					bool shouldRemove = Util.ShouldRemoveCat (food, catFood);
					if (shouldRemove) {
						hpFood -= Util.PickDamageValue (food, catFood);
						output += "[" + catFood + " l ]";
						catFood = string.Empty;
					} else {
						output += "[ " + catFood + "  ]";

					}
				} else {
					bool placedSomeone = false;
					List<string> attractableCats = DataController.Controller.GetAttractableCatsFor (food);
					List<string> shuffledCats = Util.GetShuffledListOfCats (attractableCats);
					foreach (string cat in shuffledCats) {
						if (cat == catOne || cat == catTwo || cat == catThree || cat == catFour || cat == catFood) {
							continue;
						}
						bool shouldPlace = Util.ShouldPlaceCat (food, cat);
						if (shouldPlace) {
							output += "[" + cat + " p ]";
							placedSomeone = true;
							catFood = cat;
							break;
						}
					}
					if (!placedSomeone) {
						output += "[- 10 min -]";
					}
				}
			}

			Debug.Log (output);
			// Yielding null spreads the steps over frames, one logged line per frame.
			yield return null;
		}
	}

	/// <summary>
	/// Runs the timing log for each shop item in turn. Yielding the started coroutine waits until
	/// one item finishes before the next begins.
	/// </summary>
	public IEnumerator LogCatTimingStatsForAllItems(int runs = 100) {
		// for all items do:
		foreach (ShopItem item in DataController.Controller.ShopItems) {
			yield return StartCoroutine (LogCatTimingStatsForItem (item.Id, runs));
		}
	}

	private IEnumerator LogCatTimingStatsForItem(string itemId, int runs = 100) {
		List<string> cats = DataController.Controller.GetAttractableCatsFor (itemId);
		string log = itemId + ": ";
		if (cats.Capacity != 0) {
			int maxHealth = DataController.Controller.GetMaxHealthForItem (itemId);
			int sum = 0;
			// Each pass tries the shuffled cats once: the first accepted cat adds its damage,
			// otherwise ' 10min ' marks a pass with no visit. Passes continue, one per frame,
			// until the damage sum reaches max health.
			while (sum < maxHealth) {
				bool placedSomeone = false;
				List<string> shuffledCats = Util.GetShuffledListOfCats (cats);
				foreach (string cat in shuffledCats) {
					bool shouldPlace = Util.ShouldPlaceCat (itemId, cat);
					if (shouldPlace) {
						log += " " + cat;
						sum += Util.PickDamageValue (itemId, cat);
						placedSomeone = true;
						break;
					}
				}
				if (!placedSomeone) {
					log += " 10min ";
				}
				yield return null;
			}
		}
		log += "\n";
		Debug.Log (log);
	}

	private void LogProbabilityStatsForAllItems(int runs = 100) {
		foreach (ShopItem item in DataController.Controller.ShopItems) {
			LogProbabilityStatsForItem (item.Id, runs);
		}
	}

	private void LogProbabilityStatsForItem(string itemId, int runs = 100) {
		int totalTries = 0;
		int coinSum = 0;
		int diamondSum = 0;
		int damageSum = 0;
		int coinCount = 0;
		int diamondCount = 0;
		int maxHealth = DataController.Controller.GetMaxHealthForItem (itemId);
		int repairPrice = DataController.Controller.GetMaxRepairPrice (itemId);
		List<string> attractableCats = DataController.Controller.GetAttractableCatsFor (itemId);

		// An item that draws no cats produces no report.
		if (attractableCats.Capacity == 0) {
			return;
		}

		// Each run wears a fresh copy of the item down to max health, and the totals accumulate
		// over all runs for averaging.
		for (int i = 0; i < runs; i++) {
			int chosenDamage = 0;
			while (chosenDamage < maxHealth) {
				string chosenCat = string.Empty;
				// Reshuffles and retries until some cat accepts, so every counted try is a real
				// visit.
				while (chosenCat == string.Empty) {
					List<string> shuffledCats = Util.GetShuffledListOfCats (attractableCats);
					foreach (string cat in shuffledCats) {
						bool placeCat = Util.ShouldPlaceCat (itemId, cat);
						if (placeCat) {
							chosenCat = cat;
							break;
						}
					}
				}
				int chosenCatGenerousity = DataController.Controller.GetGenerousityFor (chosenCat);
				int itemWorth = DataController.Controller.GetWorthFor (itemId);
				int chosenDamageValue = Util.PickDamageValue (itemId, chosenCat);
				damageSum += chosenDamageValue;
				chosenDamage += chosenDamageValue;
				GlobalVariables.Currency currency = Util.PickGiftCurrency (chosenCatGenerousity, itemWorth);
				int giftAmount = Util.PickGiftAmount (chosenCatGenerousity, itemWorth, currency);
				if (currency == GlobalVariables.Currency.COIN) {
					coinSum += giftAmount;
					coinCount += 1;
				} else {
					diamondSum += giftAmount;
					diamondCount += 1;
				}
				totalTries += 1;
			}
		}
		// These averages use integer division and truncate; for example, coinSum 250 over
		// coinCount 4 logs 62, and a currency that no gift came in logs 0. The sum averages are
		// per run.
		string finalString = itemId + ", c_av: " + (coinSum / Mathf.Max (coinCount, 1)).ToString () + ", c_sum_av: " + (coinSum / runs).ToString () + ", d_av: " + (diamondSum / Mathf.Max (diamondCount, 1)).ToString () + ", d_sum_av: " + (diamondSum / runs).ToString ();
		finalString += ", dam_av: " + (damageSum / totalTries).ToString () + ", run_av: " + (totalTries / runs).ToString () + ", repair Cost: " + repairPrice.ToString ();
		// Coin rate is the percentage of gifts paid in coins. Profit is average coins per run
		// minus the repair price; for example, 5000 coins over 100 runs with a repair price of 30
		// gives 20.
		finalString += "c rate: " + ((coinCount * 100) / (coinCount + diamondCount)).ToString () + "%" + "profit: " + ( coinSum / runs - repairPrice ).ToString();
		Debug.Log ( finalString );
	}
}
