/*
 * Shows the keno game's state on a small panel beside the poker game. OnEnable subscribes handlers
 * to messenger events and OnDisable removes them. Drawn and hit balls mark the mini board, ball
 * tray and hit counter, and KenoClearBoard wipes them. Poker and keno winnings arrive as separate
 * messages and are stored in fields, then combined when a show or roll-up message arrives. Opening
 * the keno screen hides the panel's pieces and closing it shows them again.
 */
using UnityEngine;
using System;

public class KenoPanelInterface : MonoBehaviour {
    public KenoBallController kenoBallController;
    public KenoPayTable kenoPayTable;
    public KenoBoardMini kenoBoardMini;
    public KenoMarkHit kenoMarkHit;
    public PackedSprite kenoPressToShow;
    public GameObject initialDisplay;
    public KenoWinIndicator kenoWinIndicator;
    /// <summary>
    /// Set true by OpenKenoScreen and false by CloseKenoScreen. NonSerialized keeps Unity from
    /// saving it with the scene.
    /// </summary>
    [NonSerialized]
    public bool kenoScreenOpen;

    /// <summary>
    /// Recomputed by TotalBet on every NewTotalBet message.
    /// </summary>
    [NonSerialized]
    public bool canOpenKeno;

    /// <summary>
    /// Counts KenoBallHit messages since the last board clear; ShowWinnings passes it to the pay
    /// table to pick the row to highlight.
    /// </summary>
    private int _hits;
    /// <summary>
    /// Starts true, so a KenoClearBoard that arrives before any ball has been drawn does nothing.
    /// </summary>
    private bool _boardCleared = true;

    /// <summary>
    /// Set by their own messages and read together in ShowWinnings; Reset sets both back to zero.
    /// </summary>
    private int pokerWinnings;
    private int kenoWinnings;

    /// <summary>
    /// The float argument is not read. After a bet reset, a later ShowWinnings shows zeros and
    /// highlights nothing.
    /// </summary>
    void Reset( float f )
    {
        pokerWinnings = 0;
        kenoWinnings = 0;
    }

    void MarkBall( int ballValue )
    {
        kenoBoardMini.SetMarked(ballValue, true);
    }

    void UnMarkBall(int ballValue)
    {
        kenoBoardMini.SetMarked(ballValue, false);
    }

    void ClearKenoBoard( float f)
    {
        // A repeated clear message does nothing until BallHit or BallDrawn sets this false again.
        if (_boardCleared == true)
        {
            return;
        }

        Debug.Log ("KenoPokerInterface : Clearing Keno board");
        kenoMarkHit.ClearHits();
        kenoBoardMini.ClearDrawnHit();
        kenoBallController.ClearBalls();
        
        kenoPayTable.HighlightClear();
        kenoWinIndicator.Hide(true);
        _boardCleared = true;
        // Zeroing the hit count here keeps a win after the next draw from highlighting hits left
        // over from the previous draw.
        _hits = 0;
    }

    void KenoBet( int betValue )
    {
        kenoPayTable.SetBet(betValue);
    }

    /// <summary>
    /// The null check skips Destroy when no initial display was assigned or it is already gone. The
    /// win indicator is hidden on every call.
    /// </summary>
    void DisableInitial( float f )
    {
        if (initialDisplay != null)
        {
          
            Destroy(initialDisplay);
            
        }

        kenoWinIndicator.Hide(true);
    }

    void TotalBet( int bet )
    {
        // Keno opens only at the full table bet. With a maximum of 5 per hand and 10 hands, a
        // total bet of 50 sets canOpenKeno true and a bet of 49 sets it false.
        int maxTotalBet = BettingSystem.GetInstance().GetMaximumBetPerHand(false) * BettingSystem.GetInstance().GetNumberOfHandsAvailable();
        if (maxTotalBet == bet)
        {
            canOpenKeno = true;
        }
        else
        {
            canOpenKeno = false;
        }
    }

    /// <summary>
    /// ResetAnyBetButtonPressed has two listeners here, Reset and ShowPressToShow. Any subscription
    /// added here needs a matching RemoveListener in OnDisable, or the handler stays registered
    /// after the object is disabled.
    /// </summary>
    void OnEnable () 
    {
        PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoClearBoard, ClearKenoBoard);
        PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenOpen, OpenKenoScreen);
        PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenClose, CloseKenoScreen);
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoSetBet, KenoBet);
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoNumberSpotsMarked, SpotsMarked);
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoMarkBall, MarkBall);
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoUnMarkBall, UnMarkBall);
        Messenger<int>.AddListener(MessengerMessageType.NewTotalBet, TotalBet);
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoBallHit, BallHit);
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoBallDrawn, BallDrawn);
        Messenger<float>.AddListener(MessengerMessageType.ResetAnyBetButtonPressed, Reset);
        
        // Winnings Stuff

        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoSetKenoWinnings, SetKenoWinnings);
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoSetPokerWinnings, SetPokerWinnings);
        Messenger<WinningsInfo>.AddListener(MessengerMessageType.RollUpWinnings, RollupWinnings);
        Messenger<int>.AddListener(MessengerMessageType.ShowWinnings, ShowWinnings);
        Messenger<int>.AddListener(MessengerMessageType.HideWinnings, HideWinnings);
        Messenger<bool>.AddListener(MessengerMessageType.ZeroDealWinnings, HidePressToShow);
        Messenger<float>.AddListener(MessengerMessageType.ResetAnyBetButtonPressed, ShowPressToShow);
    }


    void OnDisable()
    {
        Messenger<float>.RemoveListener(MessengerMessageType.ResetAnyBetButtonPressed, ShowPressToShow);
        Messenger<bool>.RemoveListener(MessengerMessageType.ZeroDealWinnings, HidePressToShow);
        Messenger<int>.RemoveListener(MessengerMessageType.HideWinnings, HideWinnings);
        Messenger<WinningsInfo>.RemoveListener(MessengerMessageType.RollUpWinnings, RollupWinnings);
        Messenger<int>.RemoveListener(MessengerMessageType.ShowWinnings, ShowWinnings);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoSetKenoWinnings, SetKenoWinnings);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoSetPokerWinnings, SetPokerWinnings);

        Messenger<float>.RemoveListener(MessengerMessageType.ResetAnyBetButtonPressed, Reset);
        PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoClearBoard, ClearKenoBoard);
        PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenOpen, OpenKenoScreen);
        PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenClose, CloseKenoScreen);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoSetBet, KenoBet);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoNumberSpotsMarked, SpotsMarked);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoMarkBall, MarkBall);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoUnMarkBall, UnMarkBall);
        Messenger<int>.RemoveListener(MessengerMessageType.NewTotalBet, TotalBet);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoBallHit, BallHit);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoBallDrawn, BallDrawn);
    }

    void HidePressToShow( bool b )
    {
        kenoPressToShow.Hide(true);
    }

    void ShowPressToShow( float f )
    {
        kenoPressToShow.Hide(false);
    }

    /// <summary>
    /// A hit also counts as a drawn ball on the panel. Only hits increase _hits.
    /// </summary>
    void BallHit( int ballValue )
    {
        _hits++;
        DisableInitial(0f);
        
        _boardCleared = false;
        kenoBoardMini.SetHit(ballValue);
        kenoMarkHit.IncrementHit();
        kenoBallController.AddHit(ballValue);
    }

    /// <summary>
    /// Unlike BallHit, this leaves _hits unchanged.
    /// </summary>
    void BallDrawn( int ballValue )
    {
        DisableInitial(0f);
        _boardCleared = false;
        kenoBoardMini.SetDrawn(ballValue);
        kenoBallController.AddDrawn(ballValue);
    }

    void SpotsMarked( int marked )
    {
        kenoMarkHit.SetMarked(marked);
        kenoPayTable.SetMarked(marked);
    }

    void  SetKenoWinnings(int winnings)
    {
        kenoWinnings = winnings;
    }

    void SetPokerWinnings(int winnings)
    {
        pokerWinnings = winnings;
    }

    /// <summary>
    /// Only the amount is used; the duration in WinningsInfo is ignored.
    /// </summary>
    void RollupWinnings( WinningsInfo winInfo )
    {
        ShowWinnings( winInfo.Win );
    }

    void HideWinnings( int i )
    {
        Debug.Log ("Hide Winnings");
        kenoWinIndicator.Hide(true);
    }

    /// <summary>
    /// The indicator is given the stored pokerWinnings and kenoWinnings, not the win argument.
    /// Highlighting happens only when kenoWinnings &gt; 0. If poker also won, the whole row is
    /// highlighted; otherwise only the hit pay is. Example: poker 0, keno 20, 4 hits calls
    /// HighlightHitPay(4).
    /// </summary>
    void ShowWinnings( int win )
    {
        kenoWinIndicator.SetWin( pokerWinnings, kenoWinnings );

        if (kenoWinnings > 0)
        {  
            if (pokerWinnings > 0)
            {
                kenoPayTable.HighlightAll(_hits);
            }
            else
            {
                kenoPayTable.HighlightHitPay(_hits);
            }

           

        }
    }

    void Start()
    {
        // Hides the indicator at startup so it appears only once winnings are shown.
        kenoWinIndicator.Hide(true);
    }

    /// <summary>
    /// DisableInitial also removes the initial display, so the panel cannot return to its first
    /// look after the screen has opened once.
    /// </summary>
    void OpenKenoScreen( float f )
    {
        kenoBoardMini.Hide();
        kenoBallController.Hide();
        kenoMarkHit.Hide();
        kenoPayTable.Hide();
        kenoPressToShow.Hide(true);
        kenoWinIndicator.Hide(true);
        DisableInitial(0f);
        kenoScreenOpen = true;
    }

    /// <summary>
    /// The win indicator stays hidden here; only ShowWinnings fills it again.
    /// </summary>
    void CloseKenoScreen( float f )
    {
        kenoScreenOpen = false;

        kenoPressToShow.Hide(false);
        kenoPayTable.Show();
        kenoMarkHit.Show();
        kenoBoardMini.Show();
        kenoBallController.Show();
    }

   

}
