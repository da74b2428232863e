/*
 * Shows a countdown from 4 to 0, one step per second, then hides itself.
 */
using UnityEngine;

public class SpinFeverMaxMultiplierPanel : PackedSprite {

    public const int COUNT_DOWN_START = 4;
    public AudioClip waitingToSpinSound;
    
    public SpriteText countDown;

    int count = COUNT_DOWN_START;

    void Start() {
        countDown.Text = string.Empty;
    }

    public void beginCount() {
        count = 4;
        countDown.Text = count.ToString();
        AudioManagerBehaviour.Instance.PlayClip(waitingToSpinSound);
        // The first decrement comes after one second. At count 0, `CancelInvoke` stops every
        // repeating invoke on this component.
        InvokeRepeating("decrement", 1, 1);
    }

    void decrement() {
        count--;
        countDown.Text = count.ToString();
        if (count <= 0) {
            countDown.Text = string.Empty;
            CancelInvoke();
            Hide(true);
        }
    }
}
