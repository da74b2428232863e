/*
 * Adds nothing to GameStateController; it only gives it this type name.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class GameStateController3510 : GameStateController 
{
	
}
