/*
 * Drives a prize wheel with three multiplier readouts (red for flush, yellow for full house, blue
 * for four of a kind or better) and a matching arrow for each. Each multiplier setter clamps the
 * value, shows it on its number sprite and switches its arrow's frame. show and hide toggle the
 * renderers of every part together. The wheel spins two turns with a named easing, and if no
 * duration is set, the spin lasts as long as the spin sound.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Feature/Spin Your Wins/SpinFeverWheel")]
public class SpinFeverWheel : SpinWheel
{
    private const string ARROW_ANIMATION = "background";
    private const string MULTIPLIER_ANIMATION = "multipliers";

    public GameObject face;
    public GameObject background;
    public PackedSprite redMultiplierNo;
    public PackedSprite yellowMultiplierNo;
    public PackedSprite blueMultiplierNo;

    public PackedSprite redArrow;
    public PackedSprite yellowArrow;
    public PackedSprite blueArrow;

    private int _flushMultiplier;
    private int _fullHouseMultiplier;
    private int _fourOfKindOrBetterMultiplier;

    private void Start()
    {
        // A zero duration is replaced by the clip length only when a spin sound is assigned;
        // otherwise it stays zero.
        if (duration == 0.0f && spinSound != null)
        {
            duration = spinSound.length;
        }
    }

    public void show()
    {
        enableWheel();
    }

    public void hide()
    {
        disableWheel();
    }

    public int flushMultiplier
    {
        set
        {
            // Only 0 through 49 are kept; anything else becomes 0. For example, 12 stays 12, while
            // 50 and -1 both become 0.
            _flushMultiplier = (value > -1) && (value < 50) ? value : 0;
            // The multiplier is passed as the frame argument, so the number sprite's animation
            // needs a frame for each value from 0 to 49.
            redMultiplierNo.PlayAnim(MULTIPLIER_ANIMATION, _flushMultiplier);
            if (_flushMultiplier > 0)
            {
                // Frame 0 marks an active multiplier and frame 1 marks zero; the other two setters
                // follow the same rule.
                redArrow.PlayAnim(ARROW_ANIMATION, 0);
            }
            else
            {
                redArrow.PlayAnim(ARROW_ANIMATION, 1);
            }

        }
        get
        {
            return _flushMultiplier;
        }
    }

    public int fullHouseMultiplier
    {
        set
        {
            // Same 0 to 49 clamp as the flush multiplier.
            _fullHouseMultiplier = (value > -1) && (value < 50) ? value : 0;
            yellowMultiplierNo.PlayAnim(MULTIPLIER_ANIMATION, _fullHouseMultiplier);
            if (_fullHouseMultiplier > 0)
            {
                yellowArrow.PlayAnim(ARROW_ANIMATION, 0);
            }
            else
            {
                yellowArrow.PlayAnim(ARROW_ANIMATION, 1);
            }
        }
        get
        {
            return _fullHouseMultiplier;
        }
    }

    public int fourOfKindOrBetterMultiplier
    {
        set
        {
            // Same 0 to 49 clamp as the flush multiplier.
            _fourOfKindOrBetterMultiplier = (value > -1) && (value < 50) ? value : 0;
            blueMultiplierNo.PlayAnim(MULTIPLIER_ANIMATION, _fourOfKindOrBetterMultiplier);
            if (_fourOfKindOrBetterMultiplier > 0)
            {
                blueArrow.PlayAnim(ARROW_ANIMATION, 0);
            }
            else
            {
                blueArrow.PlayAnim(ARROW_ANIMATION, 1);
            }
        }
        get
        {
            return _fourOfKindOrBetterMultiplier;
        }
    }

    /// <summary>
    /// Overrides the base wheel's turn count with two full turns.
    /// </summary>
    protected override int numberOfTurns { get { return 2; } }

    protected override string getEasing()
    {
        // Returns the name of the easing used for the spin.
        return ("spinCustom");
    }

    private void enableWheel()
    {
        // Only renderers are switched, so the objects stay active and keep running their scripts
        // while hidden.
        redMultiplierNo.renderer.enabled = true;
        yellowMultiplierNo.renderer.enabled = true;
        blueMultiplierNo.renderer.enabled = true;
        redArrow.renderer.enabled = true;
        yellowArrow.renderer.enabled = true;
        blueArrow.renderer.enabled = true;
        wheel.renderer.enabled = true;
        face.renderer.enabled = true;
        background.renderer.enabled = true;
    }

    private void disableWheel()
    {
        redMultiplierNo.renderer.enabled = false;
        yellowMultiplierNo.renderer.enabled = false;
        blueMultiplierNo.renderer.enabled = false;
        redArrow.renderer.enabled = false;
        yellowArrow.renderer.enabled = false;
        blueArrow.renderer.enabled = false;
        wheel.renderer.enabled = false;
        face.renderer.enabled = false;
        background.renderer.enabled = false;
    }
}
