/*
 * Wires one list entry's tap to a NewMotherApp. A tap on an entry that is not the current item
 * scrolls the list to that entry, and a tap on the current item starts play. GetItem must run
 * before any tap, because it stores the app that ButtonClick calls.
 */
using System;

using UnityEngine;

public class NewMotherAppMiniButton : MonoBehaviour
{
	protected UIButton Button;
	protected UIListItemContainer Item;
	protected NewMotherApp Mother;
	/// <summary>
	/// Stays at -1 until SetIndex is called, and is compared against the app's current item on each
	/// tap.
	/// </summary>
	protected int Index = -1;
	public bool HasStoplight = true;
	
	public string Title;
	public string Description;
	
	public bool bNew;

	public InAppPurchasingBehaviour.GamePurchaseType Game;
	public UIButton Sprite;
	// Use this for initialization
	void Awake() 
	{
		Button = GetComponentInChildren<UIButton>();
		
		if (Button != null)
		{
			Button.scriptWithMethodToInvoke = this;
			Button.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			Button.methodToInvoke = "ButtonClick";
		}
		
		Item = GetComponent<UIListItemContainer>();
		
		if (Item == null)
			Debug.Log("Null Item!");
		
		if (Sprite != null)
			Sprite.Hide(true);
	}
	
	public int GetIndex(){ return Index; }
	public void SetIndex(int I){ Index = I; }
	
	
	public void ButtonClick()
	{
		if (Mother.GetCurrentItem() != Index)
			Mother.ScrollToItem(Index);
		else
			Mother.PlayButtonClicked();
	}
	
	public UIListItemContainer GetItem(NewMotherApp M)
	{
		Mother = M;
		return Item;
	}
}
