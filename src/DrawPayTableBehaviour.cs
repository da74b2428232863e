/*
 * Waits two yielded frames, then, if bDefault is set, registers itself through
 * GameStateManagerBehaviour.SetPayTable.
 */
using System.Collections;
using UnityEngine;
public class DrawPayTableBehaviour : PayTableBehaviour
{
	protected override IEnumerator SetPayTable()
	{
		yield return 1;
		yield return 1;

		if(bDefault)
		{
			GameStateManagerBehaviour.SetPayTable(this);
		}
	}
}
