/*
 * Keeps three bonus multiplier counters, for flush, full house, and four of a kind or better. Each
 * counter drives a sprite and a background that are visible only while it is above zero. The
 * listener fills the counters from collected badges and restores them from PlayerPrefs. It checks
 * `maxMultipliersThreshHoldReached` to trigger an automatic wheel spin, and `hasMultipliers` to
 * decide whether the spin button appears.
 */
using UnityEngine;

public class SpinFeverMultiplierPanel : MonoBehaviour {

    const string MULTIPLIER_ANIMATION = "multipliers";
    /// <summary>
    /// A counter at or above this value triggers the automatic spin.
    /// </summary>
    const int MAX_MULTIPLIER_VALUE = 40;

    public PackedSprite RedMultipliers;
    public PackedSprite YellowMultipliers;
    public PackedSprite BlueMultipliers;
    public PackedSprite RedMultiplierBg;
    public PackedSprite YellowMultiplierBg;
    public PackedSprite BlueMultiplierBg;

    int _flushMultiplier;
    int _fullHouseMultiplier;
    int _fourOfKindOrBetterMultiplier;

    void Start() {
        RedMultipliers.Hide(true);
        YellowMultipliers.Hide(true);
        BlueMultipliers.Hide(true);
        RedMultiplierBg.Hide(true);
        YellowMultiplierBg.Hide(true);
        BlueMultiplierBg.Hide(true);
    }

    public int flushMultiplier {
        set {
            // Only values from 0 to 49 are kept, and anything else becomes 0. Incrementing 49
            // therefore yields 0. Any nonzero value also plays a click sound, including values
            // restored at load.
            _flushMultiplier = (value > -1 && value < MAX_MULTIPLIER_VALUE + 10) ? value : 0;
            RedMultipliers.PlayAnim(MULTIPLIER_ANIMATION, _flushMultiplier);
            if (_flushMultiplier > 0) {
                RedMultipliers.Hide(false);
                RedMultiplierBg.Hide(false);
                AudioManagerBehaviour.PlayButtonClick();
            } else {
                RedMultipliers.Hide(true);
                RedMultiplierBg.Hide(true);
            }
        }
        get {
            return _flushMultiplier;
        }
    }

    public int fullHouseMultiplier {
        set {
            // Same range rule as the flush counter: 0 to 49, anything else becomes 0.
            _fullHouseMultiplier = (value > -1 && value < MAX_MULTIPLIER_VALUE + 10) ? value : 0;
            YellowMultipliers.PlayAnim(MULTIPLIER_ANIMATION, _fullHouseMultiplier);
            if (_fullHouseMultiplier > 0) {
                YellowMultipliers.Hide(false);
                YellowMultiplierBg.Hide(false);
                AudioManagerBehaviour.PlayButtonClick();
            } else {
                YellowMultipliers.Hide(true);
                YellowMultiplierBg.Hide(true);
            }
        }
        get {
            return _fullHouseMultiplier;
        }
    }

    public int fourOfKindOrBetterMultiplier {
        set {
            // Same range rule as the flush counter: 0 to 49, anything else becomes 0.
            _fourOfKindOrBetterMultiplier = (value > -1 && value < MAX_MULTIPLIER_VALUE + 10) ? value : 0;
            BlueMultipliers.PlayAnim(MULTIPLIER_ANIMATION, _fourOfKindOrBetterMultiplier);
            if (_fourOfKindOrBetterMultiplier > 0) {
                BlueMultipliers.Hide(false);
                BlueMultiplierBg.Hide(false);
                AudioManagerBehaviour.PlayButtonClick();
            } else {
                BlueMultipliers.Hide(true);
                BlueMultiplierBg.Hide(true);
            }
        }
        get {
            return _fourOfKindOrBetterMultiplier;
        }
    }

    public void clear() {
        // Resets through the setters so the sprites and backgrounds are hidden as well.
        flushMultiplier = 0;
        fullHouseMultiplier = 0;
        fourOfKindOrBetterMultiplier = 0;
    }

    public bool maxMultipliersThreshHoldReached() {
        bool reachedThreshHold = false;
        // True if any single counter is 40 or more, for example 40, 0, 0.
        if (_flushMultiplier >= MAX_MULTIPLIER_VALUE || 
            _fullHouseMultiplier >= MAX_MULTIPLIER_VALUE || 
            _fourOfKindOrBetterMultiplier >= MAX_MULTIPLIER_VALUE) {
            reachedThreshHold = true;
        }
        return reachedThreshHold;
    }

    public bool hasMultipliers() {
        // Counters are never negative, so the sum exceeds zero exactly when at least one counter
        // is nonzero.
        return (_flushMultiplier + _fullHouseMultiplier + _fourOfKindOrBetterMultiplier) > 0 ? true : false;
    }
}
