/*
 * Stoplight interface whose game type comes from the scene's GameMenuBehaviour in Awake.
 * Announcing the game type also turns the stoplight on. Each dealt mini card is placed under
 * backPanel at its card back's position and scale, and starts hidden. While enabled, it listens
 * for refunds and shows the cover and price label again when the refunded game matches.
 */
using UnityEngine;

public class PocketPokerStopInterface : StopLightInterfaceBehaviour
{
    public StopLightBehaviour stoplightBehaviour;
    public Transform backPanel;
	
	public override void AnnounceGameType()
	{
		base.AnnounceGameType ();
	    stoplightBehaviour.SetState(StopLightBehaviour.StopLightState.On);
	}

    public override void CardDealt( int iIndex, Card C )
    {
        MiniFronts[iIndex] = MiniCardManager.LoadMiniCard(C);
        MiniFronts[iIndex].transform.parent = backPanel;
        MiniFronts[iIndex].transform.position = MiniBacks[iIndex].transform.position;
        MiniFronts[iIndex].transform.localScale = MiniBacks[iIndex].transform.localScale;
        MiniFronts[iIndex].Hide(true);
    }

    void Awake()
    {
        GameMenuBehaviour gameMenu = FindObjectOfType( typeof (GameMenuBehaviour)) as GameMenuBehaviour;
        GameType = gameMenu.GameType;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GameRefunded, OnGameRefunded);
    }

    protected override void OnDisable()
    {
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GameRefunded, OnGameRefunded);
        base.OnDisable();
    }

    void OnGameRefunded(InAppPurchasingBehaviour.GamePurchaseType Game)
    {
        // Refunds for other games are ignored, and nothing happens when no Cover is assigned.
        if(Game == GameType && Cover != null)
        {
            Cover.controlIsEnabled = true;
            Cover.Hide(false);

            if(PriceLabel != null)
                PriceLabel.Hide(false);
        }
    }
}
