/// <summary>
/// Toggles a card's hold by calling jamTheAces on the play screen and flipping its held indicator.
/// If the card is now held, it forwards the hold to the other hands and returns true; otherwise it
/// hides those hands and returns false.
/// </summary>
public class EA_HandInterfaceBehaviour : StandardSplitHandInterfaceBehaviour
{
    public override bool ToggleHold(int iCardIndex, Card C)
    {
        EA_DealingSystem dealingSystem = (EA_DealingSystem)DealingSystem.GetInstance();
        dealingSystem.playScreen.jamTheAces();

        HeldIndicators[iCardIndex].Hide(!HeldIndicators[iCardIndex].IsHidden()); // Flip

        if (!HeldIndicators[iCardIndex].IsHidden())
        {
            Manager.ShowOtherHands(iCardIndex, C); // Forward this hold command to each too, SUPER IMPORTANT THIS IS
            return true;
        }
        else
        {
            Manager.HideOtherHands(iCardIndex);
        }
        return false;
    }
}
