/*
 * Shows a game's description panel in a locked or unlocked form. Locked shows the buy button,
 * feature bullets, feature text, buy text and a price caption; unlocked hides them all and
 * disables the buy button.
 */
using UnityEngine;

public class MotherAppMenuPanel : MonoBehaviour
{
	public UIPanel Panel;
	public UIButton PlayButton;
	public UIButton BuyButton;
	public PackedSprite[] FeatureBullets;
	public SpriteText[] Features;
	public SpriteText[] BuyText;
	public SpriteText BuyCaption;
	public InAppPurchasingBehaviour.GamePurchaseType GameType;

	public void SetUnlocked()
	{
		SetOpen(false);
	}

	public void SetLocked()
	{
		SetOpen(true);
	}

	public UIButton GetBuyButton()
	{
		return BuyButton;
	}

	public UIButton GetPlayButton()
	{
		return PlayButton;
	}

	/// <summary>
	/// A true b means locked: every listed sprite is shown and the price caption is refreshed.
	/// </summary>
	private void SetOpen(bool b)
	{
		if (b)
		{
			BuyButton.Hide(false);
			BuyButton.controlIsEnabled = true;
		}
		else
		{
			BuyButton.Hide(true);
			BuyButton.controlIsEnabled = false;
		}

		foreach (PackedSprite sprite in FeatureBullets)
		{
			sprite.Hide(!b);
		}

		foreach (SpriteText sprite in Features)
		{
			sprite.Hide(!b);
		}

		foreach (SpriteText bText in BuyText)
		{
			bText.Hide(!b);
		}

		if (b)
		{
			string price = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);

			// Short prices get a "for " prefix, so "$0.99" (5 characters) becomes "for $0.99";
			// strings of 8 or more characters appear unchanged.
			if (price.Length < 8)
			{
				BuyCaption.Text = "for " + price;
			}
			else
			{
				BuyCaption.Text = price;
			}
		}
	}
}
