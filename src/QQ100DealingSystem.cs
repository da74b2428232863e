/*
 * Holds dealing for about one second after a final evaluation of four-of-a-kind QQ, unless turbo
 * speed is on. onEvalReceived sets DealingPaused and records the start time. UpdateDraw skips the
 * base draw until that second has passed, then clears the flag and draws. An EvaluationsBegin
 * message also clears the flag.
 */
using UnityEngine;

public class QQ100DealingSystem : VP100_DealingSystem {
	
	public bool DealingPaused = false;
	
	private float delayTimeStart;
	
	public override void UpdateDraw()
	{
		if (!DealingPaused) 
		{
			base.UpdateDraw ();
		}
		else 
		{
			// With delayTimeStart at 10.0, drawing resumes on the first update after Time.time
			// passes 11.0.
			if (Time.time > delayTimeStart + 1) {
				DealingPaused = false;	
				base.UpdateDraw();
			}
			
		}
		
		
	}
	
	protected override void OnEnable()
	{
		PublicMessenger<bool>.AddListener( PublicMessengerMessageType.EvaluationsBegin, onEvalBegins );			
		PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.FinalEvaluationReceived, onEvalReceived);
		
		base.OnEnable ();
	}
	
	protected override void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener( PublicMessengerMessageType.EvaluationsBegin, onEvalBegins );
		PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.FinalEvaluationReceived, onEvalReceived);
		
		base.OnDisable ();
	}
	
	
	private void onEvalBegins(bool param1) {
		DealingPaused = false;
	}
	
	private void onEvalReceived(EvalManagerBehaviour.HandResultType rResult) {
		if (rResult == EvalManagerBehaviour.HandResultType.FourOfAKind_QQ) {
			if (GameStateManagerBehaviour.IsTurboSpeed()) return;
			DealingPaused = true;	
			delayTimeStart = Time.time;
		}
	}
	
	
}
