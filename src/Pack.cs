/*
 * Holds a card list supplied by SetCards and deals, peeks at, looks up and returns cards. Deal and
 * FindMatchingCard remove the card from the list and unhold it. ReplaceCard appends a card again
 * only if its Replace flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Xml.Serialization;

public class Pack
{
    public List< Card> Cards;
    public Pack()
    {
		
    }
	
	public void SetCards(List<Card> L) {
		Cards=L;
	}
   	public Card[] Peek(int iNumCardsToPeek) {
		// Copies the first n cards without removing them, and throws if fewer than n remain.
		Card []Hand=new Card[iNumCardsToPeek];
		for(int i=0; i < iNumCardsToPeek; ++i) {
			Hand[i]=Cards[i];
		}
		return Hand;
	}
    public void Shuffle()
    {
        // Int Random.Range excludes its maximum, so a 52-card list draws a value from 52 to 155.
        // The loop then makes one fewer swap than that, and i may equal j.
        int iShuffles = UnityEngine.Random.Range(Cards.Count, Cards.Count * 3);
        while (iShuffles > 1)
        {
            --iShuffles;
            int i = UnityEngine.Random.Range(0, Cards.Count);
            int j = UnityEngine.Random.Range(0, Cards.Count);
            Card temp = Cards[i];
            Cards[i] = Cards[j];
            Cards[j] = temp;
        }
    }
    public Card FindMatchingCard(Card Other)
    {
        int i = 0;
        bool bFound = false;
        while (!bFound && i < Cards.Count)
        {
            if (Cards[i].GetSuit() == Other.GetSuit() && Cards[i].GetValue() == Other.GetValue())
            {
                bFound = true;
            }
            if (!bFound)
            {
                ++i;
            }
        }
        // A card not found in the pack is built fresh with Replace false, so ReplaceCard will not
        // add it to the pack.
        if (!bFound)
        {
            Card NewCard = new Card(Other.GetValue(), Other.GetSuit());
            NewCard.Replace = false;
            NewCard.Unhold();
            return NewCard;
        }
        Card C = Cards[i];
        Cards.RemoveAt(i);
        C.Unhold();
        return C;
    }
    public Card Deal()
    {
        // Cards come from the front of the list; calling this on an empty list throws.
        Card C = Cards[0];
        Cards.RemoveAt(0);
        C.Unhold();
        return C;
    }

    public void ReplaceCard(Card C)
    {
        if (C.Replace)
        {
            Cards.Add(C);
        }
    }

}
