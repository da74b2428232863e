/*
 * Applies a keno multiplier to a poker hand. A KenoMultiplier message sets the hand multiplier,
 * refreshes the final evaluation display and scales the winnings, and a reset-bet press sets the
 * multiplier back to 1.
 */
using UnityEngine;

public class KenoHand : Hand
{
    protected override void OnEnable()
    {
        base.OnEnable();
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoMultiplier, SetKenoMultiplier);
        Messenger<float>.AddListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetMultiplier);
    }
    
    protected override void OnDisable()
    {
        Messenger<float>.RemoveListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetMultiplier);
        PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoMultiplier, SetKenoMultiplier);
        base.OnDisable();
    }
    
    void ResetMultiplier(float f)
    {
        SetHandMultiplier(1);
    }
    
    void SetKenoMultiplier(int multiply)
    {
       SetHandMultiplier(multiply);
        
       EvalManagerBehaviour.HandResultType result = GetResult();
        
        if (result != EvalManagerBehaviour.HandResultType.Nothing)
        {
            Interface.ShowFinalEvaluation(result);
        }
        else if (DealingSystem.GetInstance().GetRoyalFlushesDealt())
        {
            // When this hand has nothing but the dealing system reports royal flushes dealt, the
            // first hand's result is shown instead.
            Interface.ShowFinalEvaluation(DealingSystem.GetInstance().Hands[0].GetResult());
        }    
            // Runs whether or not an evaluation was shown; for example, winnings of 20 with a
            // multiplier of 3 become 60.
            SetWinnings(GetWinnings() * multiply);
        
    }  
}
