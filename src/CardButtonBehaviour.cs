/*
 * A UI button that remembers which card slot and suit it stands for, and can snapshot and restore
 * its world position and local scale.
 */
using UnityEngine;

public class CardButtonBehaviour : UIButton {

	int CardPosition;
	Card.Suit CardSuit;
	Vector3 Position;
	Vector3 Scale;

	public void SetCardPosition(int Pos)
	{
		CardPosition = Pos;
	}

	public void SetCardSuit(Card.Suit S)
	{
		CardSuit = S;
	}

	public Card.Suit GetCardSuit()
	{
		return CardSuit;
	}

	public int GetCardPosition()
	{
		return CardPosition;
	}

	public void StorePosition()
	{
		Position = transform.position;
		Scale = transform.localScale;
	}

	/// <summary>
	/// Call StorePosition first; until then both stored vectors are zero.
	/// </summary>
	public void RestorePosition()
	{
		transform.position = Position;
		transform.localScale = Scale;
	}
}
