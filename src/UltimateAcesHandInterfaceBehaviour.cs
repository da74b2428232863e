/*
 * Defers the prospective and standard evaluation displays until a matching resume message arrives.
 * Each Show call stores its argument, sets a pending flag and broadcasts a delay message. The
 * matching Resume handler then shows the stored value through the base class once, skipping zero
 * winnings or a Nothing result. The final evaluation also unhides the hand indicator label and
 * sets its text from the result.
 */
using UnityEngine;

public class UltimateAcesHandInterfaceBehaviour : StandardSplitHandInterfaceBehaviour
{	
    protected int pWinnings;
    protected EvalManagerBehaviour.HandResultType Res;
    private bool bStandardDelayed, bProspectiveDelayed;

    public override void ShowProspectiveEvaluation (int PretendWinnings)
    {
        pWinnings = PretendWinnings;
        bProspectiveDelayed = true;
        PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.DelayProspectiveEvaluation, true);
    }

    public override void ShowStandardEvaluation (EvalManagerBehaviour.HandResultType Result)
    {
        Res = Result;
        bStandardDelayed = true;
        PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.DelayStandardEvaluation, true);
    }

    protected override void OnEnable()
    {
        PublicMessenger<bool>.AddListener (PublicMessengerMessageType.ResumeProspectiveEvaluation, ResumeProspectiveEvaluation);
        PublicMessenger<bool>.AddListener (PublicMessengerMessageType.ResumeStandardEvaluation, ResumeStandardEvaluation);
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.ResumeProspectiveEvaluation, ResumeProspectiveEvaluation);
        PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.ResumeStandardEvaluation, ResumeStandardEvaluation);
    }

    protected void ResumeProspectiveEvaluation (bool b)
    {
        // Only hand 0 ever shows the prospective evaluation.
        if (HandIndex == 0)
        {
            if (bProspectiveDelayed)
            {
                // Cleared before showing, so a repeated resume message does not show it twice.
                bProspectiveDelayed = false;
                if (pWinnings > 0)
                {
                    base.ShowProspectiveEvaluation(pWinnings);
                }
            }
        }
    }

    protected void ResumeStandardEvaluation (bool b)
    {
        if (bStandardDelayed)
        {
            bStandardDelayed = false;
            // A Nothing result is dropped rather than shown.
            if (Res != EvalManagerBehaviour.HandResultType.Nothing)
            {
                base.ShowStandardEvaluation (Res);
            }
        }
    }

    public override void ShowFinalEvaluation (EvalManagerBehaviour.HandResultType Result)
    {
        base.ShowFinalEvaluation (Result);
        HandIndicatorLabel.Hide(false);
        HandIndicatorLabel.Text = SetHandIndicatorLabel(Result); 
    }
}
