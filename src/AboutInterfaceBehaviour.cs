/*
 * Fills the about panel's text from an inspector-assigned text asset and pauses the game while the
 * panel is shown. The generic AboutTextAsset is used whenever it is assigned. Otherwise the asset
 * for the game type from the last ViewPayTable message is used. Open and SetPayTable are driven by
 * Messenger events that are subscribed only while the component is enabled. Return undoes Open by
 * unpausing and dismissing the panel.
 */
using UnityEngine;

public class AboutInterfaceBehaviour : MonoBehaviour {
	
	public TextAsset AboutTextAsset;
	
	public UIPanel AboutInterface;
	public SpriteText AboutSpriteText;
	
	public TextAsset BonusTextAsset;
	public TextAsset BonusDeluxeTextAsset;
	public TextAsset DeucesTextAsset;
	public TextAsset DeucesWildBonusTextAsset;
	public TextAsset DoubleBonusTextAsset;
	public TextAsset DoubleDoubleBonusTextAsset;
	public TextAsset JacksTextAsset;
	public TextAsset TripleDoubleBonusTextAsset;
	public TextAsset TripleBonusTextAsset;
	
	/// <summary>
	/// Set by SetPayTable. Until a pay table is announced it holds the enum's default value, and
	/// Open uses whichever case matches that value.
	/// </summary>
	private PublicConstants.GameType Game;
	
	
	
	public void Return()
	{
		AudioManagerBehaviour.PlayButtonClick();
		GameStateManagerBehaviour.Unpause();
		AboutInterface.Dismiss();
	}

	/// <summary>
	/// The float argument is unused and only matches the Messenger&lt;float&gt; signature. If
	/// neither the generic asset nor the current game's asset is assigned, the label keeps the text
	/// it last showed.
	/// </summary>
	public void Open(float f)
	{
		if (AboutTextAsset != null)
			AboutSpriteText.Text = AboutTextAsset.text;
		else
		{
			switch (Game)
			{
				case PublicConstants.GameType.Bonus:
					if (BonusTextAsset != null)
						AboutSpriteText.Text = BonusTextAsset.text;
					break;
				case PublicConstants.GameType.BonusDeluxe:
					if (BonusDeluxeTextAsset != null)
						AboutSpriteText.Text = BonusDeluxeTextAsset.text;
					break;
				case PublicConstants.GameType.Deuces:
					if (DeucesTextAsset != null)
						AboutSpriteText.Text = DeucesTextAsset.text;
					break;
				case PublicConstants.GameType.DeucesWildBonus:
					if (DeucesWildBonusTextAsset != null)
						AboutSpriteText.Text = DeucesWildBonusTextAsset.text;
					break;
				case PublicConstants.GameType.DoubleBonus:
					if (DoubleBonusTextAsset != null)
						AboutSpriteText.Text = DoubleBonusTextAsset.text;
					break;
				case PublicConstants.GameType.DoubleDoubleBonus:
					if (DoubleDoubleBonusTextAsset != null)
						AboutSpriteText.Text = DoubleDoubleBonusTextAsset.text;
					break;
				case PublicConstants.GameType.Jacks:
					if (JacksTextAsset != null)
						AboutSpriteText.Text = JacksTextAsset.text;
					break;
				case PublicConstants.GameType.TripleDoubleBonus:
					if (TripleDoubleBonusTextAsset != null)
						AboutSpriteText.Text = TripleDoubleBonusTextAsset.text;
					break;
				case PublicConstants.GameType.TripleBonus:
					if (TripleBonusTextAsset != null)
						AboutSpriteText.Text = TripleBonusTextAsset.text;
					break;
			}
		}

		// This Pause is paired with the Unpause in Return.
		GameStateManagerBehaviour.Pause();
		AboutInterface.BringIn();
	}

	void Start()
	{
		// Hides the panel at scene start, so it appears only after an OpenAboutInterface message.
		AboutInterface.Dismiss();
	}

	void OnEnable()
	{
		// Each listener added here is removed in OnDisable, so a disabled instance receives no
		// messages.
		Messenger<float>.AddListener(MessengerMessageType.OpenAboutInterface, Open);
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, SetPayTable);
	}

	void OnDisable()
	{
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, SetPayTable);
		Messenger<float>.RemoveListener(MessengerMessageType.OpenAboutInterface, Open);
	}

	protected virtual void SetPayTable(PayTableBehaviour P)
	{
		Game = P.GetGameType();
	}
	
}
