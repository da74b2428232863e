/*
 * Keeps a set of pay-table guide widgets in step with the current bets.
 * HandGuidesInterfaceBehaviour listens for messages while enabled. ViewPayTable stores the pay
 * table to use, and the two update messages pass bet arrays to every guide in HandGuides. Each
 * guide fixes which hand result it stands for once at Start, then on each update asks the stored
 * pay table for winnings and writes them into its labels. Until a ViewPayTable message has
 * arrived, the table handed to the guides is null.
 */
using UnityEngine;
using System;

public abstract class HandGuideBehaviour : MonoBehaviour {
	public EvalManagerBehaviour.HandResultType Hand;
	public string HandByName;
    protected abstract void DoStart();
    public void Start() {
		// An empty HandByName keeps the Hand set in the inspector; otherwise the name overrides
		// it, e.g. Hand = Flush with HandByName "Straight" ends as Straight. Enum.Parse here is
		// case-sensitive and throws for a name that is not a member.
		if ( Hand.ToString() != HandByName && HandByName != string.Empty ) {
			EvalManagerBehaviour.HandResultType RT = (EvalManagerBehaviour.HandResultType)Enum.Parse( typeof( EvalManagerBehaviour.HandResultType ), HandByName );
			Hand = RT;
		}

        // DoStart runs after Hand is resolved, so subclasses see the final value.
        this.DoStart();
    }

    public abstract void UpdatePaytable( int[] Bets, PayTableBehaviour PayTable, int[] CalculateBets );
    
    }

/// <summary>
/// Does nothing on start or update, so it can fill a HandGuides slot without changing any display.
/// </summary>
public class NonExistentHandGuideBehaviour : HandGuideBehaviour {
	public override void UpdatePaytable( int[] Bets, PayTableBehaviour PayTable, int[] CalculateBets )
		{ }
	protected override void DoStart()
		{ }
	}

public class SplitBetHandGuideBehaviour : HandGuideBehaviour {
    public SpriteText EqualLabel;
    public PackedSprite EqualBG;
    public SpriteText HighBetLabel;
    public SpriteText LowBetLabel;
    public PackedSprite SplitBG;
    
	public override void UpdatePaytable( int[] Bets, PayTableBehaviour PayTable, int[] CalculateBets ) {
		// Bets picks the layout and CalculateBets the amounts. One bet shows CalculateBets[0] on
		// the single panel. Two bets with Bets[0] zero show CalculateBets[1] on the single panel.
		// Otherwise the split panel shows CalculateBets[1] as the high value and CalculateBets[0]
		// as the low.
		if ( Bets.Length == 1 ) {
			HideDoublePanel();
			ShowSinglePanel();
			EqualLabel.Text = PayTable.CalculateWinnings( this.Hand, CalculateBets[0] ).ToString();
			}
		else {
			if ( Bets[0] == 0 ) {
				HideDoublePanel();
				ShowSinglePanel();
				EqualLabel.Text = PayTable.CalculateWinnings( this.Hand , CalculateBets[1]).ToString();
				} 
			else {
				HideSinglePanel();
				ShowDoublePanel();
				HighBetLabel.Text = PayTable.CalculateWinnings( this.Hand, CalculateBets[1] ).ToString();
				if ( Bets[0] == 0 ) 
					{
					LowBetLabel.Text = "0";
					}

				else {
					if ( LowBetLabel == null ) {
						Debug.Log( "Low Bet Label is null!" );
						}
					LowBetLabel.Text = PayTable.CalculateWinnings( this.Hand, CalculateBets[0] ).ToString();
					}
				}
			}
		}

    protected override void DoStart() {
        // The split panel starts hidden; EqualBG keeps its scene state until the first update.
        this.HideDoublePanel();
    }
    
    private void HideDoublePanel() {
		SplitBG.gameObject.SetActiveRecursively( false );
        }
    
    private void ShowDoublePanel() {
		SplitBG.gameObject.SetActiveRecursively( true );
        }
    
    private void HideSinglePanel() {
		EqualBG.gameObject.SetActiveRecursively( false );
        }
    
    private void ShowSinglePanel()
        {
		EqualBG.gameObject.SetActiveRecursively( true );
        }
    }
    


public class HandGuidesInterfaceBehaviour : MonoBehaviour {
    public HandGuideBehaviour[] HandGuides;

    private PayTableBehaviour PayTable;

    public void OnEnable()
        {
        Messenger<PayTableBehaviour>.AddListener( MessengerMessageType.ViewPayTable, ViewPayTable );
        Messenger<int[]>.AddListener( MessengerMessageType.UpdatePayTableWithoutBonus, UpdatePayTable );
		Messenger<HandGuideBetInfo>.AddListener( MessengerMessageType.UpdatePayTableInHandGuides, UpdatePayTableInHG );
        }

    public void OnDisable()
        {
        Messenger<PayTableBehaviour>.RemoveListener( MessengerMessageType.ViewPayTable, ViewPayTable );
        Messenger<int[]>.RemoveListener( MessengerMessageType.UpdatePayTableWithoutBonus, UpdatePayTable );
		Messenger<HandGuideBetInfo>.RemoveListener( MessengerMessageType.UpdatePayTableInHandGuides, UpdatePayTableInHG );
        }

    private void ViewPayTable( PayTableBehaviour PT )
        {
        this.PayTable = PT;
        // The float argument carries no information here; 0f is sent.
        Messenger<float>.Broadcast( MessengerMessageType.AnnouncePayTable, 0f );
        }
    
    private void UpdatePayTableInHG( HandGuideBetInfo I )
        {
        this.UpdatePayTable_Standard( I.Bets, I.CalculateBets );
        }
    
private void UpdatePayTable( int[] Bets )
        {
        // Both arrays are the same here, so the layout and the amounts come from one set of bets.
        this.UpdatePayTable_Standard( Bets, Bets );
        }
    
private void UpdatePayTable_Standard(  int[] Bets, int[] CalculateBets )
        {

        foreach ( HandGuideBehaviour HG in this.HandGuides ) {
            HG.UpdatePaytable( Bets, this.PayTable, CalculateBets );
            }
        }
    }

public class HandGuideBetInfo {
	public HandGuideBetInfo( int[] B, int[] CB )
		{ this.Bets = B; this.CalculateBets = CB; }
	/// <summary>
	/// With one array, CalculateBets refers to the same array as Bets.
	/// </summary>
	public HandGuideBetInfo( int[] B )
		{ this.Bets = B; this.CalculateBets = B; }

	public int[] Bets;
	public int[] CalculateBets;
	}
