/*
 * Replaces the stop-light check with an immediate ReallyDraw broadcast for every scenario.
 */
using UnityEngine;

public class NoStopLightBehaviour : StopLightBehaviour 
{
    protected override void CheckScenario(StopLightScenario S)
    {
        Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
    }
}
