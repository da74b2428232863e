using UnityEngine;


/// <summary>
/// Has no fields and an empty Start, so adding it to an object changes no behaviour.
/// </summary>
public class GameProductTest : MonoBehaviour 
{
    
	// Use this for initialization
	void Start () 
    {
	
    }
	
	
}
