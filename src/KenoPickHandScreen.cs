/*
 * Gives the player a picker for keno ball numbers. The arrows step a number around 1–80 and the
 * ball button adds that number to a list of up to ten picks, shown in a label. When the screen
 * closes, it broadcasts a gaff reset and then one gaff-ball message for each stored pick.
 */
using UnityEngine;

public class KenoPickHandScreen : PickScreenInterfaceBehaviour {

    public SpriteText PickedBallsLabel;

	public UIButton leftArrowButton;
	public UIButton rightArrowButton;
	public UIButton kenoBallButton;

	public SpriteText kenoBallLabel;
	
	
	/// <summary>
	/// pickedNumbers holds the picks, with 0 meaning an empty slot; numPicked is the index of the
	/// slot the next pick fills.
	/// </summary>
	private const int maxBalls = 10;
	/// <summary>
	/// Reset and ClearButtonClicked zero the slots but leave this index where it was.
	/// </summary>
	private int numPicked = 0;
	private int[] pickedNumbers = new int[maxBalls];
	private int currentNumber = 1;
	
	protected override void ConfigureButtons(){
		
		base.ConfigureButtons();		
		
		if( leftArrowButton != null ){
			leftArrowButton.scriptWithMethodToInvoke = this;
            leftArrowButton.methodToInvoke = "KenoLeftArrow";
			leftArrowButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
		if( rightArrowButton != null ){
			rightArrowButton.scriptWithMethodToInvoke = this;
            rightArrowButton.methodToInvoke = "KenoRightArrow";
			rightArrowButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}	
		
		if( kenoBallButton != null ){
			kenoBallButton.scriptWithMethodToInvoke = this;
            kenoBallButton.methodToInvoke = "SelectBall";
			kenoBallButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
	}
	
    protected override void Start()
    {
        base.Start();
		kenoBallLabel.Text = currentNumber.ToString();
        PickedBallsLabel.Text = "Balls Picked: None";	
	}
	
	
	protected override void Reset( float f )
	{
		base.Reset( f );
		for( int i = 0; i < pickedNumbers.Length;i++)
			pickedNumbers[i] = 0;
		
		currentNumber = 1;
        kenoBallLabel.Text = currentNumber.ToString();
        PickedBallsLabel.Text = "Balls Picked: None";
	}
	
	protected override void ClearButtonClicked( bool PlayAudio )
	{
		base.ClearButtonClicked( PlayAudio );
		for( int i = 0; i < pickedNumbers.Length;i++)
			pickedNumbers[i] = 0;
		
		currentNumber = 1;
        kenoBallLabel.Text = currentNumber.ToString();
        PickedBallsLabel.Text = "Balls Picked: None";
	}
	
    /// <summary>
    /// Wraps from 1 down to 80.
    /// </summary>
    void KenoLeftArrow()
    {
        AudioManagerBehaviour.PlayButtonClick();
        currentNumber--;
        if (currentNumber < 1)
            currentNumber = 80;

        kenoBallLabel.Text = currentNumber.ToString();
    }

    /// <summary>
    /// Wraps from 80 up to 1.
    /// </summary>
    void KenoRightArrow()
    {
        AudioManagerBehaviour.PlayButtonClick();
        currentNumber++;
        if (currentNumber > 80)
            currentNumber = 1;

        kenoBallLabel.Text = currentNumber.ToString();
    }
	
	protected override void Close( float f )
	{
		// The reset goes out before the picks, so receivers start from an empty set. Zero slots
		// are skipped.
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.KenoGaffReset, 0f );
		
		foreach( int i in pickedNumbers)
			if( i > 0)
				PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoGaffBall, i );
		
		base.Close( f );
	}
    
	/// <summary>
	/// A number already picked is ignored, without the click sound. Since numbers run from 1 to 80,
	/// an empty 0 slot never matches. After the tenth pick the index wraps to 0, so an eleventh
	/// pick overwrites the first. With picks 5 and 12, the label reads "Balls Picked: 5 12 ".
	/// </summary>
	void SelectBall()
	{
	
		foreach( int i in pickedNumbers)
			if( i == currentNumber )
				return;
		
        AudioManagerBehaviour.PlayButtonClick();
        pickedNumbers[numPicked] = currentNumber;
		string tmp = "Balls Picked: ";
        foreach (int number in pickedNumbers)
        {
            if (number != 0)
                tmp = tmp + number.ToString() + " ";
        }
		PickedBallsLabel.Text = tmp;
        numPicked++;
        if (numPicked == maxBalls)
            numPicked = 0;
        return;
	}
}
