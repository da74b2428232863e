/*
 * Holds an inspector-assigned array of GameObjects for other components to read.
 */
using UnityEngine;

public class BonusDeck : MonoBehaviour 
{
	public GameObject[] Deck;
}
