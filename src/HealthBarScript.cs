/*
 * Fills the health bar of an inventory item's description: the Image on this GameObject is filled
 * by the item's health as a share of its maximum health.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarScript : MonoBehaviour {

	public void UpdateHealthBarFor(string itemId) {
		InventoryItem item = DataController.Controller.GetInventoryItemWithId (itemId);
		int maxHealth = DataController.Controller.GetMaxHealthForItem (itemId);
		// The Image is fetched here rather than in Start, because the description box calls this
		// right after it is instantiated, before Start has run. Float division, so a ball at 15 of
		// 30 health fills half the bar.
		Image bar = GetComponent<Image> ();
		bar.fillAmount = (float)item.Health / maxHealth;
	}
}
