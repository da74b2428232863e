/*
 * Takes over two game-state transitions while a bonus is active. Moving to CollectWinnings makes
 * every hand's indicator blink and continues at once. Moving to WaitingForDeal stops the blinking
 * and activates bonus mode. InterceptGameState returns true only for these two cases.
 */
using UnityEngine;

public class UkMHGameStateController : GameStateController {
  // Ultimate Aces Bonus Mode
  public BonusMode bonusMode;  
  
  public override bool InterceptGameState(GameStateBehaviour.GameStateType NextState) {
    // Ultimate Aces Bonus Mode
    if (NextState == GameStateBehaviour.GameStateType.CollectWinnings &&
        BonusManager.GetInstance().IsActiveBonus()) {
          
      blinkHandIndicators(true);
      MoveOn();
      return true;
    }    
    if (NextState == GameStateBehaviour.GameStateType.WaitingForDeal &&
      BonusManager.GetInstance().IsActiveBonus()) {
      
      blinkHandIndicators(false);
      
      bonusMode.Activate();
      return true;
    }   
    return false;
  }
  
  public void blinkHandIndicators(bool blink) {
    // The dealing system is found by its scene object name, and each hand receives the blink flag
    // through SendMessage to SetBlinkIndicators.
    GameObject DealingSystem = GameObject.Find("DealingSystem"); 
    Hand[] Hands = (DealingSystem.GetComponent<U4kMHDealingSystem>()).Hands;
    foreach (Hand T in Hands) {
      T.SendMessage("SetBlinkIndicators", blink);  
    }   
  }
  
  public void MoveOn() {
    Continue ();
  }
}
