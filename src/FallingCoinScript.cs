/*
 * Animates one coin or diamond icon flung by a 2D physics body. An Initialize method sets the
 * sprite, gravity and launch force, then Update spins the icon and destroys it once it falls below
 * the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class FallingCoinScript : MonoBehaviour {

	private Image coinImage;
	private RectTransform coinRt;
	private Rigidbody2D coinRg;

	/// <summary>
	/// Sets the cached components that Update uses, so one of the Initialize methods must run
	/// before the first frame.
	/// </summary>
	private void _init(GlobalVariables.Currency currency)
	{
		coinImage = gameObject.GetComponent<Image>();
		coinRt = gameObject.GetComponent<RectTransform>();
		coinRg = gameObject.GetComponent<Rigidbody2D>();
		string iconPath = "Images/icons/" + (currency == GlobalVariables.Currency.COIN ? "coin_icon" :  "diamond_icon");
		coinImage.sprite = (Resources.Load(iconPath, typeof(Sprite)) as Sprite);
	}

	public void Initialize(GlobalVariables.Currency currency = GlobalVariables.Currency.COIN)
	{
		_init(currency);
		// Scales gravity and force to screen height: on a 960-pixel-tall screen the multiplier is
		// 0.5, halving both.
		float multipler = (Screen.height/1920f);
		coinRg.gravityScale = coinRg.gravityScale * multipler;
		coinRg.AddForce(Util.rand.Next(0,2) == 0 ? new Vector2(multipler * Util.rand.Next(18000, 36000), multipler * Util.rand.Next(18000, 36000)) : new Vector2(multipler * (-1 * Util.rand.Next(18000, 36000)), multipler * Util.rand.Next(18000, 36000)));
	}

	public void InitializeForAcceptAll(GlobalVariables.Currency currency = GlobalVariables.Currency.COIN)
	{
		_init(currency);
		float multipler = (Screen.height/1920f);
		coinRg.gravityScale = coinRg.gravityScale * multipler;
		coinRg.AddForce(new Vector2(multipler * Util.rand.Next(-35000, 0), multipler * Util.rand.Next(100000, 250000)));
	}

	void Update () 
	{
		coinRt.Rotate(new Vector3(0,0,15));
		if (coinRt.position.y < -20f) {
			Destroy(this.gameObject);
		}
	}
}
