/*
 * Returns the paytable help text from an assigned text asset.
 */
using UnityEngine;

public class SpinPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour
{
	public TextAsset	PaytableDescription;
	
	protected override string GetDescriptionText()
	{
		return PaytableDescription.text;
	}
}
