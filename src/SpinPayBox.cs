/*
 * Shows or hides a pay box together with its hand and pay labels; the background sprite comes from
 * the same object in Awake.
 */
using UnityEngine;

public class SpinPayBox : MonoBehaviour
{
	public SpriteText			HandLabel;
	public SpriteText			PayLabel;
		
	public string 				WinningMessage;
	public Color				WinColor;
	
	PackedSprite				background;
	
	
	public void Hide(bool flag)
	{
		background.Hide(flag);
		
		HandLabel.Hide(flag);
		PayLabel.Hide(flag);
	}
	
	void Awake()
	{
		background = GetComponent(typeof(PackedSprite)) as PackedSprite;
	}
}
