using UnityEngine;
using System.Collections.Generic;

// this class controls/tracks the card movement for one reel
public class SpinReelController : MonoBehaviour
{
	/// <summary>
	/// Stopped leads to Up when a spin starts, then Down. A stop request moves Down to Stopping,
	/// Stopping to Slowed, and Slowed to Stopped. An immediate stop goes from Down straight to
	/// Stopped.
	/// </summary>
	private enum MoveState
	{
		Stopped,
		Up,
		Down,
		Slowed,
		Stopping
	};
	
	/// <summary>
	/// The spindle overwrites these in its Awake, so the values here only hold for a reel without a
	/// spindle.
	/// </summary>
	[System.NonSerialized] public float upSpeed = 10.0f;
	[System.NonSerialized] public float downSpeed = 10.0f;
	[System.NonSerialized] public float moveUpDistance = 5.0f;
	
	public GameObject[] cards;				// 5 card backs for each reel
									// array passed into reel controller by the spin reel parent
	private float spriteHeight;	// all cards use the same sprite and size in the atlas, so this is shared
	MoveState state;			// what state is the reel in (stopped, up, down)
	float currentSpeed;			// current reel speed
	float topYPosition;			// used for deciding when to stop spinning up
	
	// used internally for managing the z stack so that we can loop the deck
	GameObject[] orderedCards;	
	int lastCardIndex;
	float yBoundary;

	[System.NonSerialized] public SpinReelSpindleController spindleController;	// reference to spindle controller for sharing info
	[System.NonSerialized] public int stopCard;		// we stop at a specific point (stopCard value)
	[System.NonSerialized] public bool Held;		// this reel is currently held or not
	[System.NonSerialized] public List<Card> ReplacementCards;
	
	void Awake()
	{
		// initialize array to length 5
		orderedCards = new GameObject[cards.Length];
		lastCardIndex = cards.Length - 1;
	}
	
	public void SetSpriteHeight()
	{
		// we get the sprites from the atlas gameobject frontcardssprites via the CardSpriteAlas scripts
		// they are also already resized, so I take the size and multiply the localscale
		// the id like to get the size out of the cardsspriteatlas script, but I have to do a gameobject.find because this is run before it's setup

		spriteHeight = cards[0].GetComponent<PackedSprite>().height * spindleController.gameObject.transform.localScale.y;
		
		Debug.LogWarning("Sprite height is " + spriteHeight);
		
		// yBoundary is the reel's top y position - 5 sprite heights = y position of the bottom of the bracket/mask for hiding cards
		yBoundary = transform.position.y - spriteHeight * cards.Length;
	}
	
	// move all the card backs back to starting position in the bracket
	public void ResetReels()
	{
		Debug.LogWarning("Reset reels");
		
		state = MoveState.Stopped;
		
		float y = transform.position.y;
		int j=0;
		foreach(GameObject card in cards)
		{
			// since they are all moved up, we need to put them in the right order to be in sync
			// order 1 is at the top of the z stack
			orderedCards[j++] = card;
			card.transform.position = new Vector3(transform.position.x, y, transform.position.z);
			y -= spriteHeight;
		}	
	}
	
	public void SetCard(Card card, int cardRow, bool createBack)
	{
		// Rows past the end are logged and ignored. Negative rows are not checked.
		if (cardRow >= cards.Length)
		{
			Debug.Log("Card Sprite out of range");
			return;
		}
		
		// create a new sprite and destroy the old one
		PackedSprite oldSprite = cards[cardRow].GetComponent<PackedSprite>();
		PackedSprite newSprite;
		
		if (createBack)
		{
			// instantiate one of the card backs from the spin reel spindle
			newSprite = ((GameObject)Instantiate(spindleController.CardBack)).GetComponent<PackedSprite>();
			
			// set the spincardinfo so we know what row it is and what to replace it with
			SpinCardInfo interactiveCard = newSprite.gameObject.GetComponent<SpinCardInfo>();
			interactiveCard.replacementCard = card;
			interactiveCard.cardRow = cardRow;
		}
		else
		{
			// set no interactivity
			newSprite = spindleController.Manager.GetFrontSprite(card, 0);
		}
		
		// make size and position of the new sprite match the old one
		MatchSizeTransform(oldSprite, newSprite);
		
		// destroy old sprite and assign new one to the array
		Destroy(oldSprite.gameObject);
		cards[cardRow] = newSprite.gameObject;
	}
	
	// spinstart is also dealstart
	public void SpinStart()
	{
		// if the card is held we don't want to move it
		if (Held) return;
		
		// check to see if we are stopped, if we are not, don't allow spin start
		if (state != MoveState.Stopped) { return; }
			
		// Measured from row 0's current height. The reel climbs moveUpDistance before turning
		// down.
		topYPosition = cards[0].transform.position.y;
		currentSpeed = upSpeed;
		state = MoveState.Up;
	}
	
	public void SpinStop(bool immediate)
	{
		// Requests made while still going up are dropped. The reel then keeps spinning down until
		// a later stop arrives.
		if (state != MoveState.Down) { return; }
			
		// start slowing down until we stop at top or bottom
		if (immediate)
		{
			// This freezes the cards wherever they are, without snapping them back into rows.
			state = MoveState.Stopped;
		}
		else	// looks best when it's already down
		{
			state = MoveState.Stopping;
		}
	}
	
	public bool isMoving()
	{
		if (state != MoveState.Stopped)
			return true;
		else
			return false;
	}
	
	// this is used to make sure our generated cards look like the prize cards
	void MatchSizeTransform(PackedSprite oldSprite, PackedSprite newSprite)
	{
		newSprite.transform.position = oldSprite.transform.position;
		// lossyScale is copied before re-parenting under the reel. This holds the world size only
		// while the reel's own scale is 1.
		newSprite.transform.localScale = oldSprite.transform.lossyScale;
		newSprite.width = oldSprite.width;
		newSprite.height = oldSprite.height;
		newSprite.transform.parent = transform;
	}
	
	// move reel up or down if it's not stopped and arrange the Z stack so it fakes a circular loop
	void Update()
	{
		// skip if stopped
		if (state == MoveState.Stopped)	{ return; }
		
		// outside the check if it's time to stop, apply speed and then check
		foreach(GameObject card in cards) // moving up by default
		{
			Vector3 temp = card.transform.position;
			// Positive speed moves cards up. Down phases set currentSpeed negative.
			temp.y += currentSpeed * Time.deltaTime;
			card.transform.position = temp;
		}
		
		if (state == MoveState.Up)
		{
			// moved past the intended spin up distance
			if ((orderedCards[0].transform.position.y - topYPosition) >= moveUpDistance)
			{
				// start spin down
				currentSpeed = -downSpeed;
				state = MoveState.Down;
			}
		}
		else
		{
			// go through the order one by one to hide them and reorder the Z stack
			if (orderedCards[lastCardIndex].transform.position.y <= yBoundary)
			{
				GameObject LastCard = orderedCards[lastCardIndex];
				
				// This shifts the order down by one, so the wrapped bottom card becomes index 0.
				for(int i = lastCardIndex; i > 0; i--)
				{
					orderedCards[i] = orderedCards[i-1];
				}
				
				// replace the card back with the actual card
				if (LastCard.tag == "Back")
				{
					SpinCardInfo interactiveCard = LastCard.GetComponent<SpinCardInfo>();
					PackedSprite oldSprite = LastCard.GetComponent<PackedSprite>();
					PackedSprite newSprite = spindleController.Manager.GetFrontSprite(interactiveCard.replacementCard, 0);
					
					MatchSizeTransform(oldSprite, newSprite);
					
					Destroy(oldSprite.gameObject);
					cards[interactiveCard.cardRow] = newSprite.gameObject;
					LastCard = newSprite.gameObject;
				}
				
				orderedCards[0] = LastCard;
				
				// move the bottom most card to top spot
				Vector3 pos = LastCard.transform.position;
				pos.y = transform.position.y;
				LastCard.transform.position = pos;
				
				// When the stop card reaches the bottom slot, speed halves for the final pass up
				// to the top.
				if (state == MoveState.Stopping && orderedCards[lastCardIndex] == cards[stopCard])
				{
					currentSpeed = currentSpeed * 0.5f;
					state = MoveState.Slowed;
				}
				
				// if we reach the stop point, stop by hard coding positions
				if (state == MoveState.Slowed && orderedCards[0] == cards[stopCard])
				{	
					state = MoveState.Stopped;
					float temp;
					
					temp = transform.position.y;
					
					// move the reels arrangement back down
					foreach(GameObject card in orderedCards)
					{
						card.transform.position = new Vector3 (transform.position.x, temp, transform.position.z);
						temp -= spriteHeight;
					}
				}
			}
		}
	}
}
