/*
 * Runs the bonus multiplier feature. With the bonus bet on, each qualifying final evaluation
 * spawns a colored badge at a slot chosen by hand count and evaluation order, and collects it in
 * `_multiplierList`. On `CollectWinnings`, staggered coroutines add each badge to the panel's
 * counter and destroy it, then the controller continues. The counters are saved to PlayerPrefs on
 * destroy and restored on the first pay-table view. Without the bonus, a bet-max prompt is shown
 * for the available hand count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpinFeverListener : MonoBehaviour {

    public SpinFeverGameStateController gameStateController;
    public SpinFeverMultiplierPanel multiplierPanel;
    public SpinFeverButtonPanel buttonPanel;
    public SpinFeverMaxMultiplierPanel maxMultiplierPanel;

    public GameObject RedBadgePreFab;
    public GameObject YellowBadgePreFab;
    public GameObject BlueBadgePreFab;

    public PackedSprite small3BetMaxPanel;
    public PackedSprite small5BetMaxPanel;
    public PackedSprite small10BetMaxPanel;
    public PackedSprite largeBetMaxPanel;

    public AudioClip multiplierSound;

    const int MAX_HAND_SIZE = 10;
    /// <summary>
    /// Badge positions per evaluation index, selected when 3, 5 or 10 hands are available.
    /// </summary>
    Vector3[] _hand3Coords = new Vector3[] {
        new Vector3(507f, -482f, -99f),
        new Vector3(507f, -310f, -99f),
        new Vector3(507f, -138f, -99f)
    };
    Vector3[] _hand5Coords = new Vector3[] {
        new Vector3(507f, -458f, -145f),
        new Vector3(346f, -291f, -145f),
        new Vector3(645f, -291f, -145f),
        new Vector3(346f, -120f, -145f),
        new Vector3(645f, -120f, -145f)
    };
    Vector3[] _hand10Coords = new Vector3[] {
        new Vector3(507f, -455f, -145f), 
        new Vector3(314f, -317f, -145f), 
        new Vector3(500f, -317f, -145f), 
        new Vector3(688f, -317f, -145f), 
        new Vector3(314f, -210f, -145f), 
        new Vector3(500f, -210f, -145f), 
        new Vector3(688f, -210f, -145f), 
        new Vector3(314f, -102f, -145f), 
        new Vector3(500f, -102f, -145f), 
        new Vector3(688f, -102f, -145f)
    };

    /// <summary>
    /// Badge scales, indexed the same way as the coordinate tables.
    /// </summary>
    Vector3[] _hand3Scale = new Vector3[] {
        new Vector3(0.45f, 0.45f, 1),
        new Vector3(0.45f, 0.45f, 1),
        new Vector3(0.45f, 0.45f, 1)
    };
    Vector3[] _hand5Scale = new Vector3[] {
        new Vector3(0.4f, 0.4f, 1),
        new Vector3(0.4f, 0.4f, 1),
        new Vector3(0.4f, 0.4f, 1),
        new Vector3(0.4f, 0.4f, 1),
        new Vector3(0.4f, 0.4f, 1),
        new Vector3(0.4f, 0.4f, 1),
        new Vector3(0.4f, 0.4f, 1)
    };
    Vector3[] _hand10Scale = new Vector3[] {
        new Vector3(0.4f, 0.4f, 1),
        new Vector3(0.25f, 0.25f, 1),
        new Vector3(0.25f, 0.25f, 1),
        new Vector3(0.25f, 0.25f, 1),
        new Vector3(0.25f, 0.25f, 1),
        new Vector3(0.25f, 0.25f, 1),
        new Vector3(0.25f, 0.25f, 1),
        new Vector3(0.25f, 0.25f, 1),
        new Vector3(0.25f, 0.25f, 1),
        new Vector3(0.25f, 0.25f, 1)
    };

    /// <summary>
    /// Prefixed to each badge name to form the PlayerPrefs keys.
    /// </summary>
    const string SPIN_FEVER_GAME = "spin_fever_game";
    /// <summary>
    /// Also used as prefab names, and `addMultiplierToPanel` switches on those names to choose
    /// which counter to increment.
    /// </summary>
    const string MULTIPLIER_BADGE_RED = "multiplier_badge_red";
    const string MULTIPLIER_BADGE_YELLOW = "multiplier_badge_yellow";
    const string MULTIPLIER_BADGE_BLUE = "multiplier_badge_blue";
    

    /// <summary>
    /// Badges spawned this round, waiting to be collected or destroyed.
    /// </summary>
    ArrayList _multiplierList;
    bool _bonus;
    /// <summary>
    /// Reset when evaluations begin and incremented after every final evaluation, even with no
    /// badge or the bonus off, so it follows evaluation order.
    /// </summary>
    int _handIndex;
    SpriteBase.AnimCompleteDelegate _animComplete;

    void Start() {
        maxMultiplierPanel.Hide(true);
        _multiplierList = new ArrayList(MAX_HAND_SIZE);
        // Cached so that every badge sprite gets the same delegate instance.
        _animComplete = new SpriteBase.AnimCompleteDelegate(this.multiplierAnimationComplete);
    }


    public bool bonus {
        get {
            return _bonus;
        }
    }

    public void removeWinLabels() {
        
        // Each badge gets its own coroutine, with waits of 0.5 s, 1.0 s and so on. With three
        // badges they apply at 0.5, 1.0 and 1.5 s, and `Continue` follows at 2.0 s, after the last
        // one.
        float delay = 0f;
        foreach (GameObject go in _multiplierList) {
            delay += 0.5f;
            StartCoroutine(addMultiplierToPanel(go, delay));
        }
        delay += 0.5f;
        StartCoroutine(continueCollectWinning(delay));
    }

    public void showBetPrompt() {
        if (!_bonus) {
            int numberOfHandsAvailable = BettingSystem.GetInstance().GetNumberOfHandsAvailable();
            // Only counts of 0, 3, 5 and 10 show a prompt. A count of 0 shows the large panel
            // without animating it.
            switch (numberOfHandsAvailable) {
                case 0:
                    largeBetMaxPanel.Hide(false);
                    break;
                case 3:
                    small3BetMaxPanel.Hide(false);
                    small3BetMaxPanel.PlayAnim("bet");
                    break;
                case 5:
                    small5BetMaxPanel.Hide(false);
                    small5BetMaxPanel.PlayAnim("bet");
                    break;
                case 10:
                    small10BetMaxPanel.Hide(false);
                    small10BetMaxPanel.PlayAnim("bet");
                    break;
            }
        }
    }

    public void hideBetPrompt() {
        small3BetMaxPanel.Hide(true);
        small5BetMaxPanel.Hide(true);
        small10BetMaxPanel.Hide(true);
        largeBetMaxPanel.Hide(true);
    }

    public void waitingForDeal() {
        if (multiplierPanel.hasMultipliers()) {
            // If any counter has reached 40, the wheel spins automatically. The four-second
            // countdown hides its panel before `spinWheel` fires at 5 s. `Invoke` finds
            // `spinWheel` by name, so renaming that method would break this.
            if (multiplierPanel.maxMultipliersThreshHoldReached()) {
                maxMultiplierPanel.Hide(false);
                maxMultiplierPanel.beginCount();
                buttonPanel.disableDisplay();
                Invoke("spinWheel", 5f);
            } else {
                buttonPanel.showButton();
            }    
        }
    }

    void onBetButtonPressed(bool pressed) {
        // Only before a deal and outside bonus mode; the small animated prompt is replaced by the
        // large panel.
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal && !_bonus) {
            hideBetPrompt();
            largeBetMaxPanel.Hide(false);
        }
    }

    public void dealing() {
        buttonPanel.hideButton();
        hideBetPrompt();
        // Removes any badges left from the previous round so the next round starts with an empty
        // list.
        foreach(GameObject go in _multiplierList) {
            Destroy(go);
        }
        _multiplierList.Clear();
    }

    void OnDestroy() {
        // The counters persist under keys made of the game prefix plus the badge name.
        string key = string.Empty;
        key = SPIN_FEVER_GAME + MULTIPLIER_BADGE_RED;
        PlayerPrefs.SetInt(key, multiplierPanel.flushMultiplier);
        key = SPIN_FEVER_GAME + MULTIPLIER_BADGE_YELLOW;
        PlayerPrefs.SetInt(key, multiplierPanel.fullHouseMultiplier);
        key = SPIN_FEVER_GAME + MULTIPLIER_BADGE_BLUE;
        PlayerPrefs.SetInt(key, multiplierPanel.fourOfKindOrBetterMultiplier);
    }

    void setPaytable(PayTableBehaviour paytable) {
        // Unsubscribes itself, so the restore runs once per enable. PlayerPrefs returns 0 for a
        // missing key, and the panel setters turn out-of-range values into 0.
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, setPaytable);
        string key = string.Empty;
        key = SPIN_FEVER_GAME + MULTIPLIER_BADGE_RED;
        multiplierPanel.flushMultiplier = PlayerPrefs.GetInt(key);
        key = SPIN_FEVER_GAME + MULTIPLIER_BADGE_YELLOW;
        multiplierPanel.fullHouseMultiplier = PlayerPrefs.GetInt(key);
        key = SPIN_FEVER_GAME + MULTIPLIER_BADGE_BLUE;
        multiplierPanel.fourOfKindOrBetterMultiplier = PlayerPrefs.GetInt(key);
        if (multiplierPanel.hasMultipliers()) {
            buttonPanel.showButton();
        }
    }

    // ---------------------------------------------------------------
    // Messenger Events
    // ---------------------------------------------------------------
    void OnEnable() {
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.BonusBetChanges, onBonusBetChanges);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, onEvaluationsBegin);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.AltFinalEvaluationReceived, onFinalEvaluationReceived);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.AnyBetButtonPressed, onBetButtonPressed);
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, setPaytable);
    }

    void OnDisable() {
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.BonusBetChanges, onBonusBetChanges);
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, onEvaluationsBegin);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.AltFinalEvaluationReceived, onFinalEvaluationReceived);
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.AnyBetButtonPressed, onBetButtonPressed);
    }

    void onBonusBetChanges(bool enabled) {
        _bonus = enabled;
    }

	private void onEvaluationsBegin(bool dummy) {
        _handIndex = 0;
    }

    void onFinalEvaluationReceived(EvalManagerBehaviour.HandResultType result) {
        if (_bonus) {
            // The cast requires the active dealing system to be a `SpinFeverDealingSystem`.
            int numberOfHandsAvailable = BettingSystem.GetInstance().GetNumberOfHandsAvailable();
            int numberOfCardsHeld = ((SpinFeverDealingSystem)DealingSystem.GetInstance()).getNumberOfCardsHeld();
            float time = GameStateManagerBehaviour.GetTimePerCard();

            // Any count other than 10 or 5 uses the three-hand tables. For example, with 5 hands
            // the third evaluation uses index 2, giving position (645, -291) at scale 0.4.
            Vector3 wheelScale = numberOfHandsAvailable == 10 ? _hand10Scale[_handIndex] : 
                (numberOfHandsAvailable == 5 ? _hand5Scale[_handIndex] : _hand3Scale[_handIndex]);

            Vector3 wheelCoords = numberOfHandsAvailable == 10 ? _hand10Coords[_handIndex] : 
                (numberOfHandsAvailable == 5 ? _hand5Coords[_handIndex] : _hand3Coords[_handIndex]);
            
            GameObject prefab = null;
            PackedSprite multiplierSprite = null;
            if (result == EvalManagerBehaviour.HandResultType.Flush) {
                // Flush Win
                prefab = (GameObject)Instantiate(RedBadgePreFab);
                prefab.name = MULTIPLIER_BADGE_RED;
                prefab.transform.localScale = wheelScale;
                prefab.transform.position = wheelCoords;
                _multiplierList.Add(prefab);
                multiplierSprite = (PackedSprite)prefab.GetComponent("PackedSprite");
                // With instant dealing or exactly five held cards, only the first evaluation's
                // badge plays the sound, and no callback is attached. With fewer held, every badge
                // plays the sound, and its animation end resumes the paused dealing system. With
                // more than five held, neither happens.
                if (time == 0f || numberOfCardsHeld == MAX_HAND_SIZE / 2) {
                    if (_handIndex == 0) { // play sound for the first badge
                        AudioManagerBehaviour.Instance.PlayClip(multiplierSound);
                    }
                } else if (numberOfCardsHeld < MAX_HAND_SIZE/2) {
                    multiplierSprite.SetAnimCompleteDelegate(_animComplete);
                    AudioManagerBehaviour.Instance.PlayClip(multiplierSound);
                }
            } else if (result == EvalManagerBehaviour.HandResultType.FullHouse) {
                // Full House
                prefab = (GameObject)Instantiate(YellowBadgePreFab);
                prefab.name = MULTIPLIER_BADGE_YELLOW;
                prefab.transform.localScale = wheelScale;
                prefab.transform.position = wheelCoords;
                _multiplierList.Add(prefab);
                multiplierSprite = (PackedSprite)prefab.GetComponent("PackedSprite");
                // Same sound and callback rules as the flush branch.
                if (time == 0f || numberOfCardsHeld == MAX_HAND_SIZE / 2) {
                    if (_handIndex == 0) {
                        AudioManagerBehaviour.Instance.PlayClip(multiplierSound);
                    }
                } else if (numberOfCardsHeld < MAX_HAND_SIZE/2) {
                    multiplierSprite.SetAnimCompleteDelegate(_animComplete);
                    AudioManagerBehaviour.Instance.PlayClip(multiplierSound);
                }
            } else if (result == EvalManagerBehaviour.HandResultType.RoyalFlush ||
			    result == EvalManagerBehaviour.HandResultType.StraightFlush ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_Aces ||
				result == EvalManagerBehaviour.HandResultType.FourOfAKind_234 ||
			    result == EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK) {
                // 4 of a Kind or Better
                prefab = (GameObject)Instantiate(BlueBadgePreFab);
                prefab.name = MULTIPLIER_BADGE_BLUE;
                prefab.transform.localScale = wheelScale;
                prefab.transform.position = wheelCoords;
                _multiplierList.Add(prefab);
                multiplierSprite = (PackedSprite)prefab.GetComponent("PackedSprite");
                // Same sound and callback rules as the flush branch.
                if (time == 0f || numberOfCardsHeld == MAX_HAND_SIZE / 2) {
                    if (_handIndex == 0) {
                        AudioManagerBehaviour.Instance.PlayClip(multiplierSound);
                    }
                } else if (numberOfCardsHeld < MAX_HAND_SIZE/2) {
                    multiplierSprite.SetAnimCompleteDelegate(_animComplete);
                    AudioManagerBehaviour.Instance.PlayClip(multiplierSound);
                }
            }
        }
        _handIndex++;
    }

    IEnumerator addMultiplierToPanel(GameObject go, float delay) {
        // The wait is measured from the moment `removeWinLabels` started this coroutine.
        yield return new WaitForSeconds(delay);

        // Increments go through the panel setters, so each one can also update the sprites and
        // play a click.
        switch (go.name) {
            case MULTIPLIER_BADGE_RED:
                multiplierPanel.flushMultiplier++;
                break;
            case MULTIPLIER_BADGE_YELLOW:
                multiplierPanel.fullHouseMultiplier++;
                break;
            case MULTIPLIER_BADGE_BLUE:
                multiplierPanel.fourOfKindOrBetterMultiplier++;
                break;
        }
        Destroy(go);
    }

    IEnumerator continueCollectWinning(float delay) {
        yield return new WaitForSeconds(delay);           // delay before going to the next state
        gameStateController.Continue();
    }

    /// <summary>
    /// Clears the pause `SpinFeverDealingSystem` set for the same evaluation, letting the draw
    /// continue.
    /// </summary>
    void multiplierAnimationComplete(SpriteBase sprite) {
        SpinFeverDealingSystem dealer = (SpinFeverDealingSystem)DealingSystem.GetInstance();
        dealer.resume();
    }

    void spinWheel() {
        buttonPanel.spinWheel(true);
    }
}
