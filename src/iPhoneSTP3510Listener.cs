/*
 * Listener variant that holds four scene object references and overrides shiftDown with an empty
 * body, so calls to shiftDown have no effect here.
 */
using UnityEngine;

public class iPhoneSTP3510Listener : Iphone3510Listener 
{
	public GameObject interfaceBackground;
	public GameObject gameButtons;
	public GameObject gameLabels;
	public GameObject stpListener;
	
	override protected void	shiftDown() {
	}
}
