/*
 * Holds one pay table row: the hand type it shows and one label per bet level.
 */
using UnityEngine;

//-----------------------------////////////////////////----------------------------

public class SeePayTableRowBehaviour : MonoBehaviour
{
	public SpriteText[] Labels;	
	public EvalManagerBehaviour.HandResultType Hand;
	
} ///////////////////////////////////////////////
