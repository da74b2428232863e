/*
 * After one yielded frame, registers itself as the deal pay table when bDefault is set.
 */
using System.Collections;
using UnityEngine;
public class DealPayTableBehaviour : PayTableBehaviour
{
	protected override IEnumerator SetPayTable()
	{
		yield return 1;

		if(bDefault)
		{
			GameStateManagerBehaviour.SetDealPayTable(this);
		}
	}
}
