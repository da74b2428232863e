/*
 * Adjusts the Ultimate X see-pays screen. Text widths are rescaled to a screen 1024 units wide,
 * and the bonus column shows each row's multiplier for the current game type and number of hands.
 */
using UnityEngine;

public class iPhoneUltimateXSeePays : UltmateXSeePaysScreen {

    private float iPhone5Modifier = 1.05f;

    protected override float GetScreenWidth(SpriteText Label,string Text)
    {
        float f;
        f = Label.GetScreenWidth(Text);
        // For example, text 256 pixels wide on a screen 2048 pixels wide counts as 128.
        return f*(1024f/Screen.width);
    }

    protected override void PopulateBonusColumn(PayTableBehaviour P)
    {
        if(UltimateX == null)
        {
            // The first UltimateXEventListener found in the scene is cached in UltimateX, so the
            // search runs only while that field is null.
            Object[] col = FindSceneObjectsOfType(typeof(UltimateXEventListener));
            UltimateX = col[0] as UltimateXEventListener;
        }

        foreach (SeePayTableRowBehaviour r in BonusRows)
        {
            int bpl = BettingSystem.GetInstance().GetNumberOfHandsAvailable();

            PublicConstants.GameType g = P.GetGameType();

            r.Labels[0].Text = UltimateX.getMultiplier(g, bpl, r.Hand) + "X";

            Vector3 v = r.Labels[0].transform.position;
            // Only x changes, to line up with the BonusValue column; the label keeps its own
            // height.
            v.x = BonusValue.transform.position.x;

            r.Labels[0].transform.position = v;
        }
    }
}
