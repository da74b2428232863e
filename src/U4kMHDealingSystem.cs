/*
 * Defers the collect-winnings state while drawing is paused. UpdateDraw does nothing, a collect
 * request is only recorded, and unpausing then runs the deferred collect.
 */
using UnityEngine;

public class U4kMHDealingSystem : DealingSystem
{
private bool drawingPaused = false;
private bool collectWinningsOnUnpause = false;

public void SetDrawingPaused(bool paused) {
drawingPaused = paused;

if (!paused && collectWinningsOnUnpause) {
SetStateCollectWinnings();
}
}

public bool GetDrawingPaused() {
return drawingPaused;
}

public override void UpdateDraw()
{
if (!drawingPaused) {
base.UpdateDraw();
}
}

protected override void SetStateCollectWinnings() {
if (drawingPaused) {
collectWinningsOnUnpause = true;
}
else {
collectWinningsOnUnpause = false;
base.SetStateCollectWinnings();
}
}

}
