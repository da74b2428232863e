/*
 * Chooses how many hands the draw covers: the dealing system's EDF hand count while its bonus
 * state is anything but irrelevent, and otherwise the betting system's count.
 */
using UnityEngine;

public class EDF_GameStateManagerBehaviour : GameStateManagerBehaviour
{
    public override int GetHandsToDrawTo()
    {
        EDF_DealingSystem ds = (EDF_DealingSystem)DealingSystem.GetInstance();
        if (ds.getEDFState() != EDF_DealingSystem.edfState.irrelevent)
        {
            return ds.GetEDFHandsToDrawTo();
        }
        else
        {
            int bonus = BettingSystem.GetInstance().GetHandsToDrawTo();
		    return bonus;
        }
    }
}
