/*
 * Gives the EDF dealing flow the pay table currently selected in the compilation paytable
 * interface. After the base state handling, it broadcasts a close-pay-tab message whenever the
 * state becomes showCongratsScreen.
 */
using UnityEngine;

//-----------------------------////////////////////////----------------------------

public class AS2_EDFDealingSystem : EDF_DealingSystem 
{	
	public CompilationCreditsAndPaytablesInterfaceBehaviour AS2PaytableInterface;
	
	///////////////////////////////////////////////
	protected override PayTableBehaviour GetPayTable()
	{
		return AS2PaytableInterface.getPaytable(AS2PaytableInterface.CurrentlySetPayTableIndex);
	}
	
	protected override void ExternalStateNotify(edfState newState)
	{
		base.ExternalStateNotify( newState );
		// The base notification runs first, so the pay tab closes only after the base class has
		// handled the new state.
		if( newState == edfState.showCongratsScreen )
			PublicMessenger<float>.Broadcast( PublicMessengerMessageType.CompilationClosePayTab, 0.0f );			
	}
	
} ////////////////////////////////////////////////
