/*
 * Label holder for one pay box prefab, plus a record pairing a shown result type with its count
 * and box.
 */
using UnityEngine;

public class TripleSpinPayBox : MonoBehaviour 
{
	public SpriteText HandCountLabel;
	public SpriteText HandPaysLabel;
	public SpriteText HandTypeLabel;
}


public class PayBoxDisplay
{
	public EvalManagerBehaviour.HandResultType rResult;
	public int iCount;
	public TripleSpinPayBox payBox;
}
