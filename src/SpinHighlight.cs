/*
 * Applies one color to an optional sprite and to every line renderer, and sets the line width;
 * Start falls back to a PackedSprite on the same object when none is assigned.
 */
using UnityEngine;

public class SpinHighlight : MonoBehaviour
{
	public PackedSprite				highlight;
	public LineRenderer[] 			lines;
	
	public void SetColor(Color newColor)
	{
		if (highlight != null) 
			highlight.SetColor(newColor);
		
		if (lines != null) {
			foreach( LineRenderer line in lines) {
				 line.SetColors(newColor,newColor);
			}
		}
	}
	
	public void SetLineWidth(float width)
	{
		for(int i=0;i<lines.Length;i++) {
			lines[i].SetWidth(width,width);
		}
	}
	
	void Start () 
	{
		if (highlight==null) {
			highlight = GetComponent(typeof(PackedSprite)) as PackedSprite;
		}
	}
}
