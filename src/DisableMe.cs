/*
 * Switches its own component off as soon as it wakes.
 */
using UnityEngine;

public class DisableMe : MonoBehaviour 
{
	void Awake()
	{ 
		enabled = false; 
	} 
}
