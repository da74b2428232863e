/*
 * Sets a SpriteText label to the display name of the current game variant each time a ViewPayTable
 * message arrives with a pay table. The listener is registered in OnEnable and removed in
 * OnDisable, so only enabled instances react.
 */
using UnityEngine;

public class UltimateXGameModeScript : MonoBehaviour 
{
    SpriteText 		Label;
    
	// Use this for initialization
	void Start () 
    {
        // The label is the SpriteText on this same GameObject; SetPayTable writes to it, so the
        // component must be present.
        Label   =   GetComponent< SpriteText >();

	}

    void OnEnable()
    {
        Messenger< PayTableBehaviour >.AddListener( MessengerMessageType.ViewPayTable, SetPayTable  );
    }
    
    
    void OnDisable()
    {
        Messenger< PayTableBehaviour >.RemoveListener( MessengerMessageType.ViewPayTable, SetPayTable  );
    }

    /// <summary>
    /// Maps the pay table's game type to a fixed title. DeucesWildBonus, TripleDoubleBonus and any
    /// type not listed leave the previous text unchanged.
    /// </summary>
    void SetPayTable( PayTableBehaviour P )
    {
        PublicConstants.GameType    Type    =   P.GetGameType();
        switch ( Type )
        {
            case PublicConstants.GameType.Bonus:
                Label.Text      =   "Bonus Poker";
                break;
            
            case PublicConstants.GameType.BonusDeluxe:
                Label.Text      =   "Bonus Deluxe";
                break;

            case PublicConstants.GameType.Deuces:
                Label.Text      =   "Deuces Wild";
                break;
            
            case PublicConstants.GameType.DeucesWildBonus:
                break;

            case PublicConstants.GameType.DoubleBonus:
                Label.Text      =   "Double Bonus";
                break;

            case PublicConstants.GameType.DoubleDoubleBonus:
                Label.Text      =   "Double Double Bonus";
                break;

            case PublicConstants.GameType.Jacks:
                Label.Text      =   "Jacks or Better";
                break;
                
            case PublicConstants.GameType.TripleDoubleBonus:
                break;
        }  
    }
}
