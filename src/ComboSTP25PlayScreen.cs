/*
 * Turbo state 0 sets game speed to 1; any other state passes its state number and 0.001 to
 * SetGameSpeed.
 */
using UnityEngine;
using P31RestKit;

public class ComboSTP25PlayScreen : STPPlayInterfaceBehaviour
{
    protected override void ToggleTurbo()
    {
        AudioManagerBehaviour.PlayButtonClick();
        if (TurboButton.StateNum == 0)
        {
            GameStateManagerBehaviour.SetGameSpeed(1);
            Debug.Log("Setting non turbo");
        }
        else
        {
            GameStateManagerBehaviour.SetGameSpeed(TurboButton.StateNum, 0.001f);
            Debug.Log("Setting turbo");
        }
    }
}
