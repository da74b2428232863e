/*
 * Stoplight that copies its game type from the scene's GameMenuBehaviour before base Awake runs,
 * and reports itself as always enabled.
 */
using UnityEngine;

public class PocketPokerStoplight : StopLightBehaviour
{

    public override void Awake()
    {
        GameMenuBehaviour gameMenu = FindObjectOfType( typeof (GameMenuBehaviour)) as GameMenuBehaviour;
        GameType = gameMenu.GameType;
        base.Awake();

    }
    protected override bool IsStopLightEnabled()
    {
        return true;

    }
}
