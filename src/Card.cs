/*
 * Models a playing card with a suit, a value and a held flag, and converts it to a 0–51 index for
 * hand evaluation. Replace starts true and tells a Pack whether to take the card back after use.
 */
using System;

public class Card
{
    /*********************************************enums*********************************/
    public enum Suit
    {
        Clubs, Diamonds, Hearts, Spades
    }
    public enum Value
    {
        Ace, Two, Three, Four, Five, Six, Seven, Eight, Nine, Ten, Jack, Queen, King, None
    }
    /**********************************End Enum**************************************/
    private Value MyValue;
    private Suit MySuit;
    private bool bHeld = false;
    public bool Replace = true;
    /******************************************Methods***************************************/
    public Card(Value V, Suit S)
    {
        MyValue = V;
        MySuit = S;
    }
    /// <summary>
    /// Subtracts the enum ordinals, mine minus other. When either value is Ace (ordinal 0), the sum
    /// equals the other ordinal and the sign flips instead. Example: Ace compared with King gives
    /// 12 - 0 = 12, King compared with Ace gives -12, and Five compared with Two gives 4 - 1 = 3.
    /// </summary>
    public int Compare(Value Val)
    {
        int iOtherValue = (int)Val;
        int iMyValue = (int)MyValue;
        if (iOtherValue + iMyValue == iMyValue || iOtherValue + iMyValue == iOtherValue)
        {
            return iOtherValue - iMyValue;
        }
        return iMyValue - iOtherValue;
    }
    public bool IsHeld()
    {
        return bHeld;
    }
    public void Hold()
    {
        bHeld = true;
    }
    public void Unhold()
    {
        bHeld = false;
    }
    public Value GetValue()
    {
        return (MyValue);
    }
    public Suit GetSuit()
    {
        return (MySuit);
    }
    public override String ToString()
    {
        return MyValue + " of " + MySuit;
    }
    /// <summary>
    /// Returns suit * 13 + rank. Ranks run from Two = 0 up to Ace = 12, unlike the enum, where Ace
    /// is 0. Suits are ordered Spades 0, Clubs 1, Hearts 2, Diamonds 3. Example: Ace of Hearts
    /// gives 2 * 13 + 12 = 38, and Two of Spades gives 0.
    /// </summary>
    public int ToEval()
    {
        int Suit = 0;
        int Value = 0;
        switch (MySuit)
        {
            case Card.Suit.Clubs:
                Suit = 1;
                break;
            case Card.Suit.Diamonds:
                Suit = 3;
                break;
            case Card.Suit.Hearts:
                Suit = 2;
                break;
            case Card.Suit.Spades:
                Suit = 0;
                break;
        }
        // Value.None matches no case and keeps 0, so it maps to the same index as Two of the same
        // suit.
        switch (MyValue)
        {
            case Card.Value.Ace:
                Value = 12;
                break;
            case Card.Value.Two:
                Value = 0;
                break;
            case Card.Value.Three:
                Value = 1;
                break;
            case Card.Value.Four:
                Value = 2;
                break;
            case Card.Value.Five:
                Value = 3;
                break;
            case Card.Value.Six:
                Value = 4;
                break;
            case Card.Value.Seven:
                Value = 5;
                break;
            case Card.Value.Eight:
                Value = 6;
                break;
            case Card.Value.Nine:
                Value = 7;
                break;
            case Card.Value.Ten:
                Value = 8;
                break;
            case Card.Value.Jack:
                Value = 9;
                break;
            case Card.Value.Queen:
                Value = 10;
                break;
            case Card.Value.King:
                Value = 11;
                break;
        }
        return Suit * 13 + Value;
    }
}
