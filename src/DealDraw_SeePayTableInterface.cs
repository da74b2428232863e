/*
 * Adds deal pay table rows and one overlay sprite per bet level to the pay table screen; only the
 * overlay at iBet is visible.
 */
using UnityEngine;

public class DealDraw_SeePayTableInterface : SeePayTableInterfaceBehaviour {

    public SeePayTableRowBehaviour[] DealRows;
    public PackedSprite[] DealOverlaySprites;

    protected override void Open(float f)
    {
        base.Open(f);

        // -------------------------
        // Enable button state
        // -------------------------
        BetUpButton.Hide(false);
        BetDownButton.Hide(true);        

        for (int i = 1; i < DealOverlaySprites.Length; i++)
        {
            DealOverlaySprites[i].Hide(true);
        }

        for (int i = 0; i < DealOverlaySprites.Length; i++)
        {
            if (i == iBet)
            {
                DealOverlaySprites[i].Hide(false);
            }
            else
            {
                DealOverlaySprites[i].Hide(true);
            }
        }
    }

    protected override void OnPayTableView(PayTableBehaviour PayTable)
    {
        base.OnPayTableView(PayTable);

        // The parameter is rebound after the base call, so the base fills the normal rows and
        // DealRows are priced from the deal pay table.
        PayTable = GameStateManagerBehaviour.GetDealPayTable();

        // Calculate winnings
        foreach (SeePayTableRowBehaviour row in DealRows)
        {
            for (int i = 0; i < 5; i++)
            {
                // Column i shows the payout for a bet of i + 1, so each row needs at least five
                // labels.
                row.Labels[i].Text = PayTable.CalculateWinnings(row.Hand, i + 1).ToString();
            }
        }
    }

    protected override void BetUp()
    {
        base.BetUp();

        // iBet must be at least 1 after the base step, or this index is -1.
        DealOverlaySprites[iBet-1].Hide(true);
        DealOverlaySprites[iBet].Hide(false);
    }

    protected override void BetDown()
    {
        base.BetDown();

        DealOverlaySprites[iBet+1].Hide(true);
        DealOverlaySprites[iBet].Hide(false);
    }

    protected override void setBetLabel(int num)
    {
        BetLabel.Text = "Bet " + num;
    }
}
