/*
 * Plays short UI sound effects through one persistent AudioSource. Each menu, gallery, shop,
 * inventory, camera and gift action has its own public hook, which other scripts and button events
 * reach through the static SFXController. Every hook passes its inspector-assigned clip to
 * PlaySound, which checks the stored sound setting on DataController before playing, so muting
 * needs no change where the hooks are called. The first instance to wake becomes the shared
 * controller and survives scene loads. Later copies destroy themselves, so callers always reach
 * the first one.
 */
using UnityEngine;

/// <summary>
/// RequireComponent makes sure the AudioSource fetched in Awake is present on the object.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SFXScript : MonoBehaviour {

	public AudioClip bottomButtonsPressedClip;
	public AudioClip sideButtonsPressedClip;
	public AudioClip menuPressedClip;

	// Gallery Sounds
	public AudioClip catProfilePressedClip;
	public AudioClip catProfileBackButtonPressedClip;
	public AudioClip galleryItemPressedClip;
	public AudioClip fullScreenPressedClip;
	public AudioClip fullScreenButtonPressedClip;
	public AudioClip homePressedClip;

	// Shop Sounds
	public AudioClip shopTabPressedClip;
	public AudioClip shopItemPressedClip;
	public AudioClip itemPurchasedClip;
	public AudioClip confirmPopupClosedClip;
	public AudioClip failedToPurchaseClip;
	public AudioClip shopEnteredSaltClip;
	public AudioClip shopEnteredPepperClip;

	// Settings and Inventory
	public AudioClip settingsTogglePressedClip;
	public AudioClip settingsButtonPressedClip;
	public AudioClip inventoryItemPressedClip;
	public AudioClip itemPlacedBackClip;
	public AudioClip itemStartedToDragClip;
	public AudioClip itemPlacedClip;
	public AudioClip itemFailedToPlaceClip;
	public AudioClip placedItemPressedClip;
	public AudioClip itemFixedClip;
	public AudioClip failedToFixClip;

	// Camera
	public AudioClip shutterPressedClip;
	public AudioClip cameraBackButtonPressedClip;
	public AudioClip galleryButtonPressedClip;

	// Gift
	public AudioClip coinGiftPressedClip;
	public AudioClip diamondGiftPressedClip;
	public AudioClip acceptAllPressedClip;
	public AudioClip tutorialPressedClip;
	public AudioClip confirmDeleteImageClip;
	public AudioClip cancelDeleteImageClip;

	/// <summary>
	/// The single source every clip plays through; see PlaySound for what this means when effects
	/// overlap.
	/// </summary>
	private AudioSource source;

	/// <summary>
	/// Set by the first Awake and never cleared in this class; the SFXController property hands it
	/// out.
	/// </summary>
	static private SFXScript controller;

	void Awake() {
		if(controller == null){
			DontDestroyOnLoad(gameObject);
			controller = this;
		}else if(controller != this){
			Destroy(gameObject);
		}
		source = GetComponent<AudioSource>();
	}

	public static SFXScript SFXController {
		get{return controller;}
	}

	public void OnSideButtonsPressed(){
		PlaySound(sideButtonsPressedClip);
	}

	public void OnBottomButtonsPressed(){
		PlaySound(bottomButtonsPressedClip);
	}

	public void OnMenuButtonPressed(){
		PlaySound(menuPressedClip);
	}

	//Gallery Sounds
	public void OnCatProfilePressed(){
		PlaySound(catProfilePressedClip);
	}

	public void OnCatProfileBackButtonPressed(){
		PlaySound(catProfileBackButtonPressedClip);
	}

	public void OnGalleryItemPressed(){
		PlaySound(galleryItemPressedClip);
	}

	public void OnFullScreenImagePressed(){
		PlaySound(fullScreenPressedClip);
	}

	public void OnFullScreenButtonsPressed(){
		PlaySound(fullScreenButtonPressedClip);
	}

	public void OnHomeButtonPressed(){
		PlaySound(homePressedClip);
	}

	// Shop Sounds
	public void OnShopTabPressed(){
		PlaySound(shopTabPressedClip);
	}

	public void OnShopItemPressed(){
		PlaySound(shopItemPressedClip);
	}

	public void OnItemPurchased() {
		PlaySound(itemPurchasedClip);
	}

	public void OnConfirmationPopUpClosed() {
		PlaySound(confirmPopupClosedClip);
	}

	public void OnFailedToConfirmPurchase() {
		PlaySound(failedToPurchaseClip);
	}

	/// <summary>
	/// Chooses the greeting clip by the cashier cat stored in DataController; any cashier other
	/// than PEPPER or SALT plays nothing.
	/// </summary>
	public void OnShopEntered() {
		if (DataController.Controller.Cashier == GlobalVariables.CashierCat.PEPPER) {
			PlaySound(shopEnteredPepperClip);

		} else if (DataController.Controller.Cashier == GlobalVariables.CashierCat.SALT) {
			PlaySound(shopEnteredSaltClip);
		}

	}

	// Settings and Inventory
	public void OnSettingsTogglePressed(){
		PlaySound(settingsTogglePressedClip);
	}

	public void OnSettingsButtonPressed(){
		PlaySound(settingsButtonPressedClip);
	}

	public void OnItemTapped() {
		PlaySound(inventoryItemPressedClip);
	}

	public void OnItemStartedToDrag() {
		PlaySound(itemStartedToDragClip);
	}

	public void OnItemPlaced() {
		PlaySound(itemPlacedClip);
	}

	public void OnItemFailedToPlace() {
		PlaySound(itemFailedToPlaceClip);
	}

	public void OnPlacedItemPressed() {
		PlaySound(placedItemPressedClip);
	}

	public void OnItemFixed() {
		PlaySound(itemFixedClip);
	}

	public void OnItemPlacedBack() {
		PlaySound(itemPlacedBackClip);
	}

	public void OnFailedToFix() {
		PlaySound(failedToFixClip);
	}

	// Camera
	public void OnShutterPressed() {
		PlaySound(shutterPressedClip);
	}

	public void OnCameraBackButtonPressed() {
		PlaySound(cameraBackButtonPressedClip);
	}

	public void OnGalleryButtonPressed() {
		PlaySound(galleryButtonPressedClip);
	}

	// Gift
	public void OnCoinGiftPressed() {
		PlaySound(coinGiftPressedClip);
	}

	public void OnDiamondGiftPressed() {
		PlaySound(diamondGiftPressedClip);
	}

	public void OnAcceptAllPressed() {
		PlaySound(acceptAllPressedClip);
	}

	public void OnTutorialMessagePressed() {
		PlaySound(tutorialPressedClip);
	}

	public void OnConfirmDeleteImagePressed() {
		PlaySound(confirmDeleteImageClip);
	}

	public void OnCancelDeleteImagePressed() {
		PlaySound(cancelDeleteImageClip);
	}

	// HELPER
	private void PlaySound(AudioClip clip) {
		if (DataController.Controller.IsSoundOn) {
			Debug.Log("playing " + clip.name);
			source.clip = clip;
			source.Play();
		}
	}
}
