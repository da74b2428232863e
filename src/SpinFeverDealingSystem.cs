/*
 * Pauses the draw phase so a bonus multiplier badge can finish animating. When the listener's
 * bonus flag is set and the final evaluation is a flush, full house, or four of a kind or better,
 * with fewer than five cards held in the first hand, `_paused` is set and `UpdateDraw` stops
 * passing through to the base class. The flag is cleared by `resume`, which the listener calls
 * when a badge animation finishes, or when the next round of evaluations begins. The listener
 * subscribes to the same final-evaluation message and spawns that badge.
 */
using UnityEngine;


public class SpinFeverDealingSystem : DealingSystem {

    bool _paused = false;
    public SpinFeverListener listener;
    
    protected override void OnEnable() {
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, onEvaluationsBegin);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.AltFinalEvaluationReceived, onFinalEvaluationReceived);
        base.OnEnable();
    }

    protected override void OnDisable() {
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, onEvaluationsBegin);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.AltFinalEvaluationReceived, onFinalEvaluationReceived);
        base.OnDisable();
    }

    /// <summary>
    /// While paused, each call returns without doing anything, so draw progress stays frozen until
    /// `_paused` is cleared.
    /// </summary>
    public override void UpdateDraw() {
        if (_paused == false) {
            base.UpdateDraw();
        }
    }

    public void resume() {
        _paused = false;
    }

    /// <summary>
    /// Counts only cards in `Hands[0]`. For example, two held cards return 2, and since 2 is below
    /// 5 the pause is applied.
    /// </summary>
    public int getNumberOfCardsHeld() {
        int n = 0;
        foreach (Card card in Hands[0].GetCards()) {
            if (card.IsHeld()) {
                n++;
            }
        }
        return n;
    }

    // ----------------------------------------------
    // Respond to messenger events
    // ----------------------------------------------
	private void onEvaluationsBegin(bool dummy) {
        _paused = false;
    }

    private void onFinalEvaluationReceived(EvalManagerBehaviour.HandResultType result) {
        // Outside bonus mode no pause happens, whatever the result.
        if (listener.bonus) {
            if (result == EvalManagerBehaviour.HandResultType.Flush ||
			    result == EvalManagerBehaviour.HandResultType.FullHouse ||
				result == EvalManagerBehaviour.HandResultType.RoyalFlush ||
				result == EvalManagerBehaviour.HandResultType.StraightFlush ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_Aces ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_234 ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK) {
                // With five held cards there is no pause; the listener's sound branch for that
                // case never sets the animation callback that would resume dealing.
                if (getNumberOfCardsHeld() < 5) {
                    _paused = true;
                }
            }
        }
    }
}
