/*
 * Adds a bonus-pick indicator to the standard split-hand display. When a hand's evaluation is
 * shown during Drawing with a bet of 6 and a specific four of a kind, it works out the pick count,
 * adds those picks to the bonus manager and pauses drawing. It then starts timed coroutines that
 * create the indicator at 0.5s, blink it once at 0.8s and resume drawing at 2s. The handPicks and
 * bonusIndicator fields carry state between these coroutines. The indicator is destroyed when the
 * hand indicator is hidden or when a RemoveBonusIndicator message arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class U4kMHSplitHandInterfaceBehaviour : StandardSplitHandInterfaceBehaviour {
  // Ultimate Aces Bonus Mode
  public PackedSprite[] picks;
  public Vector3 BonusIndicatorPosition;
  /// <summary>
  /// Stays -1 until a bonus hand sets it; CreateBonusIndicator treats -1 as no bonus and creates
  /// nothing.
  /// </summary>
  private int handPicks = -1;
  private PackedSprite bonusIndicator;
  private bool blinkIndicators = false;

  void OnEnable(){
    base.OnEnable();
    PublicMessenger<bool>.AddListener(PublicMessengerMessageType.RemoveBonusIndicator,RemoveBonusIndicator);
  }

  void OnDisable(){
    base.OnDisable();
    PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.RemoveBonusIndicator,RemoveBonusIndicator);
  }
  
  // Ultimate Aces Bonus Mode
  public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
  {
    // The hand indicator button is clickable only for gold hands, whether or not a bonus is
    // awarded below.
    if (bGold) {
      HandIndicatorButton.controlIsEnabled = true;
    } else {
      HandIndicatorButton.controlIsEnabled = false;			
    }

    if (Bet == 6 && BonusManager.IsFourOfAKindSpecific(HandIndex)
        && GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing) {
      
      handPicks = GetNumberOfBonusPicks(Result);
      BonusManager.GetInstance().AddPicks(handPicks);
      
      U4kMHDealingSystem instance = (U4kMHDealingSystem)DealingSystem.GetInstance();
      instance.SetDrawingPaused(true);

      // These coroutines are started by name, so the strings must match the method names exactly.
      // The blink coroutine depends on the indicator being created at 0.5s, before it first
      // touches it at 0.8s.
      StartCoroutine("CreateBonusIndicator", Result);
      StartCoroutine("BlinkBonusIndicator");
      
      StartCoroutine("Unpause", GameStateManagerBehaviour.GetState());
    }
    
    // The base evaluation display runs for every hand, bonus or not.
    BaseShowStandardEvaluation(Result);
  }

  public int GetNumberOfBonusPicks(EvalManagerBehaviour.HandResultType Result) {
    // Generic four-of-a-kind results are replaced with the specific category for this hand before
    // the lookup. Any other result is looked up as it is.
    if (Result == EvalManagerBehaviour.HandResultType.FourOfAKind 
        || Result == EvalManagerBehaviour.HandResultType.FiveK_1Deuce
        || Result == EvalManagerBehaviour.HandResultType.FourOfAKind_Natural
        || Result == EvalManagerBehaviour.HandResultType.FourW) {
      Result = BonusManager.GetSpecificPaycat(HandIndex);
    }
    return BonusManager.GetNumberOfPicks(Result);
  }
  
  public IEnumerator Unpause(GameStateBehaviour.GameStateType currentState) {
    yield return new WaitForSeconds(2.0f);
    U4kMHDealingSystem instance = (U4kMHDealingSystem)DealingSystem.GetInstance();
    instance.SetDrawingPaused(false);
  }
  
  public IEnumerator CreateBonusIndicator(EvalManagerBehaviour.HandResultType Result){
    if (handPicks == -1) {
      yield break;
    }

    yield return new WaitForSeconds(0.5f);
    // A pick count of n selects picks[n - 1], so 3 picks uses the third prefab.
    bonusIndicator = Instantiate(picks[handPicks - 1], BonusIndicatorPosition, Quaternion.identity) as PackedSprite;
    // Sound
    if(GameStateManagerBehaviour.GetGameSpeed()==2){
      if(BonusMode.bonusAudioPlayed == false){
        AudioManagerBehaviour.Instance.PlayClip(BonusMode.instance.bonusIndicatorSound);
        BonusMode.bonusAudioPlayed = true;		
      }
    }else{
      AudioManagerBehaviour.Instance.PlayClip(BonusMode.instance.bonusIndicatorSound);
      BonusMode.bonusAudioPlayed = true;	
    }
  }
  
  public IEnumerator BlinkBonusIndicator() {
    yield return new WaitForSeconds(0.8f);
    bonusIndicator.Hide(true);
    yield return new WaitForSeconds(0.5f);
    bonusIndicator.Hide(false);
    // Sound
    if(GameStateManagerBehaviour.GetGameSpeed()==2){
      if(BonusMode.bonusAudioRepeat == false){
        AudioManagerBehaviour.Instance.PlayClip(BonusMode.instance.bonusIndicatorSound);
        BonusMode.bonusAudioRepeat = true;		
      }
    }else{
      AudioManagerBehaviour.Instance.PlayClip(BonusMode.instance.bonusIndicatorSound);
      BonusMode.bonusAudioRepeat = true;	
    }
  }
  
  /// <summary>
  /// Returns at once if no indicator exists. Otherwise it repeats a 1.2s cycle, hidden for 0.5s and
  /// shown for 0.7s, and ends shown after blinkIndicators turns false.
  /// </summary>
  public IEnumerator KeepBlinkingIndicator() {
    if (!bonusIndicator) {
      yield break;
    }
    while (blinkIndicators) {
      bonusIndicator.Hide(true);
      yield return new WaitForSeconds(0.5f);
      bonusIndicator.Hide(false);
      yield return new WaitForSeconds(0.7f);
    }
  }
  
  public void SetBlinkIndicators(bool blink) {
    blinkIndicators = blink;
    if (blink) {
      StartCoroutine("KeepBlinkingIndicator");  
    }   
  }
  
  public override void HideHandIndicator(){
    // Labels and buttons are hidden only when a win label exists. The bonus indicator and the
    // HideWinIndicators broadcast are handled for every hand.
    if(WinIndicatorLabel != null) //unless true result, label is null
    {
      WinIndicatorLabel.Hide(true);
      HandIndicatorLabel.Hide(true);
      HandIndicatorButton.Hide(true);
      HandIndicatorButton.controlIsEnabled = false;
      if(DealHandIndicatorButton != null)
      {
        DealHandIndicatorButton.Hide(true);
        DealHandIndicatorButton.controlIsEnabled = false;
      }
    }
    // Ultimate Aces Bonus Mode
    if(bonusIndicator != null){
      bonusIndicator.Delete();
      DestroyObject(bonusIndicator);
    }    
    PublicMessenger<int>.Broadcast (PublicMessengerMessageType.HideWinIndicators, HandIndex);
  }
  
  // Ultimate Aces Bonus Mode
  private void RemoveBonusIndicator(bool remove){
    if(bonusIndicator != null){
      bonusIndicator.Delete();
      DestroyObject(bonusIndicator);
    }    
  } 
}
