/*
 * Ignores card clicks while the dealing system's bonus state is anything but irrelevent; otherwise
 * it passes them to the base hand.
 */
using UnityEngine;

public class EDF_hand : Hand
{
    public override void Click(int i)
    {
        EDF_DealingSystem dealingSystem = (EDF_DealingSystem)DealingSystem.GetInstance();
        if (dealingSystem.getEDFState() == EDF_DealingSystem.edfState.irrelevent)
        {
            base.Click(i);
        }
    }
}
