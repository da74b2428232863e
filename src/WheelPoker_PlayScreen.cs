/*
 * Play screen for the wheel bonus, with a win label that ManualRollup reveals while it counts the
 * win display from one amount to another over a set time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WheelPoker_PlayScreen : PlayScreenInterfaceBehaviour
{
	
	public PackedSprite WheelWinLabel;
	 
    protected override void OnStart()
    {
        WheelWinLabel.Hide(true);
    }
	
	public new IEnumerator ManualRollup(int startCash, int finishCash, float time)
    {
		WheelWinLabel.Hide(false);
		
        float fDuration = time;
        float fTime = 0.0f;
        float Tween = 0.0f;
        int iCurrentWin = 0;
        RollingUp = true;

        // Clearing RollingUp elsewhere ends the count early, and either way the label finishes on
        // finishCash. A time of 0 skips the loop. Example: counting 100 to 600 over 2 s shows 350
        // at 1 s.
        while (RollingUp && fTime < fDuration)
        {
            fTime += Time.deltaTime;
            Tween = Mathf.Clamp01(fTime / fDuration);
            iCurrentWin = (int)Mathf.Lerp(startCash, finishCash, fTime / fDuration);

            if (iCurrentWin >= finishCash)
            {
                iCurrentWin = finishCash;
            }

            ShowWinMoneyLabel(iCurrentWin);

            yield return 1;
        }

        ShowWinMoneyLabel(finishCash);
        RollingUp = false;
    }
	
    public void ResetWinLabel()
    {
    }

    public bool StillRollingUp()
    {
        return RollingUp;
    }
}
