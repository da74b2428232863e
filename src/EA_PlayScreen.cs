using UnityEngine;

/// <summary>
/// Extra Action's play screen. It holds the twelve mini hands, two banks of six (0-5 and 6-11);
/// each bought bonus stage opens two more hands of each bank. The aces feature: when the deal ends
/// with the mini hands bought, every dealt ace of hand 0 goes to the same place in each open mini
/// hand, held, and the aces show for AcesTime seconds (a hold toggle cuts them short). A deal pay
/// waits for the aces before it is paid.
/// </summary>
public class EA_PlayScreen : PlayScreenInterfaceBehaviour
{
	public Hand[] miniHands;
	public float AcesTime = 2.0f;

	private bool acesActive = false;

	protected override void OnStart()
	{
		// Each mini hand draws from its own pack.
		foreach (Hand H in miniHands)
		{
			((EA_DealingSystem)DealingSystem.GetInstance()).getFreshPack(H);
		}
	}

	protected override void Enable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.FinalCardDealt, FinalCardDealt);
	}

	protected override void Disable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.FinalCardDealt, FinalCardDealt);
	}

	public bool areExtraHandsActive()
	{
		return ((EA_BettingSystem)BettingSystem.GetInstance()).getBonusIndex() >= 0;
	}

	public bool getAcesActive()
	{
		return acesActive;
	}

	/// <summary>
	/// Ends the aces display at once.
	/// </summary>
	public void jamTheAces()
	{
		if (acesActive)
		{
			CancelInvoke("AcesDone");
			AcesDone();
		}
	}

	void AcesDone()
	{
		acesActive = false;
		((EA_DealingSystem)DealingSystem.GetInstance()).acesComplete();
	}

	/// <summary>
	/// Open mini hands are numbered after the hands bet, bank by bank, as the dealing system draws
	/// and evaluates them; closed ones take no number. Every mini hand starts the round empty.
	/// </summary>
	void FinalCardDealt(bool b)
	{
		int iOpen = (((EA_BettingSystem)BettingSystem.GetInstance()).getBonusIndex() + 1) * 2;
		Hand Main = DealingSystem.GetInstance().Hands[0];
		bool bAces = false;

		for (int i = 0; i < miniHands.Length; ++i)
		{
			Hand H = miniHands[i];
			H.ReplaceAllCardsAndShuffle();
			H.Interface.HideAllCards();
			H.Interface.HideHandIndicator();
			H.HandIndex = (i % 6 < iOpen) ? DealingSystem.GetInstance().GetHandsBet() + (i / 6) * iOpen + i % 6 : -1;
			if (H.HandIndex < 0)
				continue;

			for (int j = 0; j < 5; ++j)
			{
				if (Main.GetCard(j).GetValue() == Card.Value.Ace)
				{
					H.MatchCard(j, Main.GetCard(j));
					bAces = true;
				}
			}
		}

		if (bAces)
		{
			acesActive = true;
			AudioManagerBehaviour.Instance.Source.PlayOneShot(((EA_AudioManager)AudioManagerBehaviour.Instance).EA_AceSound);
			CancelInvoke("AcesDone");
			Invoke("AcesDone", AcesTime);
		}
	}

	/// <summary>
	/// The cards held in hand 0 are held in every open mini hand too, before anything is drawn.
	/// </summary>
	protected override void ReallyDraw(float f)
	{
		jamTheAces();

		Hand Main = DealingSystem.GetInstance().Hands[0];
		foreach (Hand H in miniHands)
		{
			if (H.HandIndex < 0)
				continue;
			for (int j = 0; j < 5; ++j)
			{
				if (Main.GetCard(j).IsHeld())
					H.MatchCard(j, Main.GetCard(j));
			}
		}

		base.ReallyDraw(f);
	}
}
