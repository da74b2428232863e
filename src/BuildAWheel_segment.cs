/*
 * Holds one wheel slice: SetSprite swaps in a new value sprite as a child, and startAnimating
 * makes Update pulse the slice's scale until stopAnimating returns it to 1.
 */
using UnityEngine;

public class BuildAWheel_segment : MonoBehaviour 
{	
	public PackedSprite sprite;
	
	bool animating;
	float startTime;
	public float variation = 0.2f;
	public float cycleTime = 0.5f;
	
	void Start () 
	{
		Destroy(GetComponent<PackedSprite>());
	}
	
	void Update () 
	{
		if(!animating)
			return;
		
		float time = Time.time - startTime;
		
		// Turns elapsed time into a phase with one full sine cycle per cycleTime; scale swings
		// between 1 minus and 1 plus variation, 0.8 to 1.2 by default.
		time = (time / (cycleTime)) * Mathf.PI * 2.0f;
		
		float sin = Mathf.Sin(time);
		
		Vector3 scale = transform.localScale;
		
		float newScale = 1.0f + (variation) * sin;
		
		scale.x = newScale;
		scale.y = newScale;
		
		transform.localScale = scale;
	}
	
	
	public void startAnimating()
	{
		startTime = Time.time;
		animating = true;
	}
	
	public void stopAnimating()
	{
		Vector3 scale = transform.localScale;
		scale.x = 1f;
		scale.y = 1f;
		transform.localScale = scale;
		animating = false;
	}

	public void SetSprite( GameObject mat )
	{
		Debug.Log("Segment->Set Sprite");
		if( sprite != null )
		{
			// The previous sprite instance is destroyed first so only one value sprite remains
			// under the slice.
			Destroy(sprite.gameObject);
		}
		
		sprite = ((GameObject) Instantiate( mat)).GetComponent<PackedSprite>();
		sprite.transform.parent = gameObject.transform;	
		sprite.transform.localPosition = Vector3.zero;
		sprite.transform.localRotation = Quaternion.identity;
		
		if( sprite == null )
		{
			Debug.Log("Null sprite!");
		}

	}
}
