/*
 * Turns a Card into a new on-screen mini card and returns that card's PackedSprite component. Each
 * call picks one of 56 prefab references (14 ranks across 4 suits) by suit and then by value, and
 * instantiates a fresh copy of it. For twos, the Game field chooses between the Deuce prefabs and
 * the plain Two prefabs. Game is updated whenever a ViewPayTable message arrives. The listener is
 * added in OnEnable and removed in OnDisable, so Game only follows pay tables announced while this
 * component is enabled.
 */
using UnityEngine;
using System;

public class MiniCardManagerBehaviour : MonoBehaviour
{
    /// <summary>
    /// Prefab references assigned in the Inspector, one per rank and suit. LoadMiniCard casts each
    /// Instantiate result to GameObject, so each must be a GameObject prefab. Each prefab also
    /// needs a PackedSprite component, because GetComponent returns null when the component is
    /// absent.
    /// </summary>
    public UnityEngine.Object AceClubs;
    public UnityEngine.Object AceDiamonds;
    public UnityEngine.Object AceHearts;
    public UnityEngine.Object AceSpades;

    public UnityEngine.Object TwoClubs;
    public UnityEngine.Object TwoDiamonds;
    public UnityEngine.Object TwoHearts;
    public UnityEngine.Object TwoSpades;

    public UnityEngine.Object ThreeClubs;
    public UnityEngine.Object ThreeDiamonds;
    public UnityEngine.Object ThreeHearts;
    public UnityEngine.Object ThreeSpades;

    public UnityEngine.Object FourClubs;
    public UnityEngine.Object FourDiamonds;
    public UnityEngine.Object FourHearts;
    public UnityEngine.Object FourSpades;

    public UnityEngine.Object FiveClubs;
    public UnityEngine.Object FiveDiamonds;
    public UnityEngine.Object FiveHearts;
    public UnityEngine.Object FiveSpades;

    public UnityEngine.Object SixClubs;
    public UnityEngine.Object SixDiamonds;
    public UnityEngine.Object SixHearts;
    public UnityEngine.Object SixSpades;

    public UnityEngine.Object SevenClubs;
    public UnityEngine.Object SevenDiamonds;
    public UnityEngine.Object SevenHearts;
    public UnityEngine.Object SevenSpades;

    public UnityEngine.Object EightClubs;
    public UnityEngine.Object EightDiamonds;
    public UnityEngine.Object EightHearts;
    public UnityEngine.Object EightSpades;

    public UnityEngine.Object NineClubs;
    public UnityEngine.Object NineDiamonds;
    public UnityEngine.Object NineHearts;
    public UnityEngine.Object NineSpades;

    public UnityEngine.Object TenClubs;
    public UnityEngine.Object TenDiamonds;
    public UnityEngine.Object TenHearts;
    public UnityEngine.Object TenSpades;

    public UnityEngine.Object JackClubs;
    public UnityEngine.Object JackDiamonds;
    public UnityEngine.Object JackHearts;
    public UnityEngine.Object JackSpades;

    public UnityEngine.Object QueenClubs;
    public UnityEngine.Object QueenDiamonds;
    public UnityEngine.Object QueenHearts;
    public UnityEngine.Object QueenSpades;

    public UnityEngine.Object KingClubs;
    public UnityEngine.Object KingDiamonds;
    public UnityEngine.Object KingHearts;
    public UnityEngine.Object KingSpades;

    /// <summary>
    /// Alternative art for twos, used only while Game is Deuces or DeucesWildBonus. In every other
    /// game type the matching Two field is used instead.
    /// </summary>
    public UnityEngine.Object DeuceClubs;
    public UnityEngine.Object DeuceDiamonds;
    public UnityEngine.Object DeuceHearts;
    public UnityEngine.Object DeuceSpades;

    /// <summary>
    /// Game type copied from the most recent pay table received through ViewPayTable. Until the
    /// first message arrives it holds the enum's default value of zero, so twos use the plain Two
    /// prefabs unless that default happens to be a deuces type.
    /// </summary>
    private PublicConstants.GameType Game;

    /// <summary>
    /// The outer switch picks the suit and the inner switch picks the value; every matched case
    /// returns straight away. Each call adds a new GameObject to the scene, and it stays there
    /// until something destroys it. The method doesn't reuse or track earlier copies, so calling it
    /// repeatedly for the same card produces separate objects.
    /// </summary>
    public PackedSprite LoadMiniCard(Card C)
    {
        switch (C.GetSuit())
        {
            case Card.Suit.Clubs:
                switch(C.GetValue())
                {
                    case Card.Value.Ace:
                        return ((GameObject)Instantiate(AceClubs)).GetComponent<PackedSprite>();
                    // The deuce check is made at call time, not when Game changes. For example,
                    // the two of clubs yields a copy of DeuceClubs while a Deuces or
                    // DeucesWildBonus pay table is current, and a copy of TwoClubs in any other
                    // game.
                    case Card.Value.Two:
                        if (Game == PublicConstants.GameType.Deuces || Game == PublicConstants.GameType.DeucesWildBonus)
                        {
                            return ((GameObject)Instantiate(DeuceClubs)).GetComponent<PackedSprite>();
                        }
                        else
                        {
                            return ((GameObject)Instantiate(TwoClubs)).GetComponent<PackedSprite>();
                        }
                    case Card.Value.Three:
                        return ((GameObject)Instantiate(ThreeClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Four:
                        return ((GameObject)Instantiate(FourClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Five:
                        return ((GameObject)Instantiate(FiveClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Six:
                        return ((GameObject)Instantiate(SixClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Seven:
                        return ((GameObject)Instantiate(SevenClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Eight:
                        return ((GameObject)Instantiate(EightClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Nine:
                        return ((GameObject)Instantiate(NineClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Ten:
                        return ((GameObject)Instantiate(TenClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Jack:
                        return ((GameObject)Instantiate(JackClubs)).GetComponent<PackedSprite>();
                    case Card.Value.Queen:
                        return ((GameObject)Instantiate(QueenClubs)).GetComponent<PackedSprite>();
                    case Card.Value.King:
                        return ((GameObject)Instantiate(KingClubs)).GetComponent<PackedSprite>();
                }
                // Reached only when the value matches none of the cases above. Control then leaves
                // the outer switch and the method returns null.
                break;
            // Same rank-to-prefab mapping and deuce substitution as clubs, using the Diamonds
            // fields.
            case Card.Suit.Diamonds:
                switch(C.GetValue())
                {
                    case Card.Value.Ace:
                        return ((GameObject)Instantiate(AceDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Two:
                        if (Game == PublicConstants.GameType.Deuces || Game == PublicConstants.GameType.DeucesWildBonus)
                        {
                            return ((GameObject)Instantiate(DeuceDiamonds)).GetComponent<PackedSprite>();
                        }
                        else
                        {
                            return ((GameObject)Instantiate(TwoDiamonds)).GetComponent<PackedSprite>();
                        }
                    case Card.Value.Three:
                        return ((GameObject)Instantiate(ThreeDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Four:
                        return ((GameObject)Instantiate(FourDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Five:
                        return ((GameObject)Instantiate(FiveDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Six:
                        return ((GameObject)Instantiate(SixDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Seven:
                        return ((GameObject)Instantiate(SevenDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Eight:
                        return ((GameObject)Instantiate(EightDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Nine:
                        return ((GameObject)Instantiate(NineDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Ten:
                        return ((GameObject)Instantiate(TenDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Jack:
                        return ((GameObject)Instantiate(JackDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.Queen:
                        return ((GameObject)Instantiate(QueenDiamonds)).GetComponent<PackedSprite>();
                    case Card.Value.King:
                        return ((GameObject)Instantiate(KingDiamonds)).GetComponent<PackedSprite>();
                }
                break;
            // Same mapping as clubs, using the Hearts fields.
            case Card.Suit.Hearts:
                switch(C.GetValue())
                {
                    case Card.Value.Ace:
                        return ((GameObject)Instantiate(AceHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Two:
                        if (Game == PublicConstants.GameType.Deuces || Game == PublicConstants.GameType.DeucesWildBonus)
                        {
                            return ((GameObject)Instantiate(DeuceHearts)).GetComponent<PackedSprite>();
                        }
                        else
                        {
                            return ((GameObject)Instantiate(TwoHearts)).GetComponent<PackedSprite>();
                        }
                    case Card.Value.Three:
                        return ((GameObject)Instantiate(ThreeHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Four:
                        return ((GameObject)Instantiate(FourHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Five:
                        return ((GameObject)Instantiate(FiveHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Six:
                        return ((GameObject)Instantiate(SixHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Seven:
                        return ((GameObject)Instantiate(SevenHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Eight:
                        return ((GameObject)Instantiate(EightHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Nine:
                        return ((GameObject)Instantiate(NineHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Ten:
                        return ((GameObject)Instantiate(TenHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Jack:
                        return ((GameObject)Instantiate(JackHearts)).GetComponent<PackedSprite>();
                    case Card.Value.Queen:
                        return ((GameObject)Instantiate(QueenHearts)).GetComponent<PackedSprite>();
                    case Card.Value.King:
                        return ((GameObject)Instantiate(KingHearts)).GetComponent<PackedSprite>();
                }
                break;
            // Same mapping as clubs, using the Spades fields.
            case Card.Suit.Spades:
                switch(C.GetValue())
                {
                    case Card.Value.Ace:
                        return ((GameObject)Instantiate(AceSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Two:
                        if (Game == PublicConstants.GameType.Deuces || Game == PublicConstants.GameType.DeucesWildBonus)
                        {
                            return ((GameObject)Instantiate(DeuceSpades)).GetComponent<PackedSprite>();
                        }
                        else
                        {
                            return ((GameObject)Instantiate(TwoSpades)).GetComponent<PackedSprite>();
                        }
                    case Card.Value.Three:
                        return ((GameObject)Instantiate(ThreeSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Four:
                        return ((GameObject)Instantiate(FourSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Five:
                        return ((GameObject)Instantiate(FiveSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Six:
                        return ((GameObject)Instantiate(SixSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Seven:
                        return ((GameObject)Instantiate(SevenSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Eight:
                        return ((GameObject)Instantiate(EightSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Nine:
                        return ((GameObject)Instantiate(NineSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Ten:
                        return ((GameObject)Instantiate(TenSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Jack:
                        return ((GameObject)Instantiate(JackSpades)).GetComponent<PackedSprite>();
                    case Card.Value.Queen:
                        return ((GameObject)Instantiate(QueenSpades)).GetComponent<PackedSprite>();
                    case Card.Value.King:
                        return ((GameObject)Instantiate(KingSpades)).GetComponent<PackedSprite>();
                }
                break;
        }

        // Reached for any suit or value with no matching case. Callers then get null rather than a
        // sprite and must check for it before use.
        return null;
    }

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the messenger from calling SetPayTable
	/// on a disabled or destroyed component.
	/// </summary>
	void OnEnable () 
    {
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, SetPayTable);
	}

    void OnDisable()
    {
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, SetPayTable);
    }

    /// <summary>
    /// Only the game type is kept from the pay table. It affects later LoadMiniCard calls, not mini
    /// cards already created.
    /// </summary>
    protected void SetPayTable(PayTableBehaviour P)
    {
        Game = P.GetGameType();
    }
}
