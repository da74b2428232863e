/*
 * Blinks an info panel made of a background and two text sprites, toggling all three renderers
 * every blinkTime seconds while enabled. Blinking always ends hidden, either on stopBlinking or as
 * soon as the game leaves WaitingForDeal.
 */
using UnityEngine;

public class EDF_BlinkyInfoScreen : MonoBehaviour {
	public PackedSprite background;
	public SpriteText numHands;
	public SpriteText numCredits;
        
    public float blinkTime = 2.0f;
    
    private float startTime = 0;
    private bool isEnabled = false;
    private bool isVisible = false;

    // Use this for initialization
    void Start () 
    {
        print ("@@@@@@@@@@@@@@@@@@@@@@@ onstart");
        this.stopBlinking();
    }

    // Update is called once per frame
    void Update () 
    {
        if(!isEnabled){
            return;
        }
        
        if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal){
            this.stopBlinking();
            return;
        }
        
        // With blinkTime 2, the panel appears 2 seconds after startBlinking and hides again at 4,
        // because the timer restarts at each toggle.
        if((Time.time - startTime) >= blinkTime){
            startTime = Time.time;
            setVisible(!isVisible);
        } 
    }
    
    public void startBlinking(){
        this.startTime = Time.time;
        setVisible(false);
        this.isEnabled = true;
    }

    public void stopBlinking(){
        setVisible(false);
        this.isEnabled = false;
    }

    private void setVisible(bool isVis){
        isVisible = isVis;

        background.renderer.enabled = isVis;
        numHands.renderer.enabled = isVis;
        numCredits.renderer.enabled = isVis;
    }
}
