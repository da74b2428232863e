/*
 * Shows the name of the game variant on this object's SpriteText whenever a ViewPayTable message
 * carries a pay table. The name comes from a switch on the pay table's game type. A type with no
 * case leaves the previous text in place.
 */
using UnityEngine;

public class CoreGameModeScript : MonoBehaviour {

	protected SpriteText Label;
	// Use this for initialization
	void Start () {
		// Label is fetched in Start, which Unity runs after OnEnable has already subscribed
		// SetPayTable.
		Label=GetComponent<SpriteText>();
	}
	
	void OnEnable() {
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, SetPayTable);
	}
	
	void OnDisable() {
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, SetPayTable);
	}
	
	protected virtual void SetPayTable(PayTableBehaviour P) {
		PublicConstants.GameType CurrentGameType=P.GetGameType();
		switch(CurrentGameType) {
		case PublicConstants.GameType.Bonus:
			Label.Text="Bonus Poker";
			break;
		case PublicConstants.GameType.BonusDeluxe:
			Label.Text="Bonus Deluxe";
			break;
		case PublicConstants.GameType.Deuces:
			Label.Text="Deuces Wild";
			break;
		case PublicConstants.GameType.DeucesWildBonus:
			Label.Text="Deuces Wild Bonus";
			break;
		case PublicConstants.GameType.DoubleBonus:
			Label.Text="Double Bonus";
			break;
		case PublicConstants.GameType.DoubleDoubleBonus:
			Label.Text="Double Double Bonus";
			break;
		case PublicConstants.GameType.Jacks:
			Label.Text="Jacks or Better";
			break;
		case PublicConstants.GameType.TripleDoubleBonus:
			Label.Text="Triple Double Bonus";
			break;
		case PublicConstants.GameType.TripleBonus:
			Label.Text="Triple Bonus";
			break;
		}
	}
}
