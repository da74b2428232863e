using UnityEngine;

public class QQWinIndicators : MonoBehaviour {
	

	public GameObject NormalWinIndicator;




	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hides the normal indicator's renderer each time this is enabled; nothing here turns it back
	/// on.
	/// </summary>
	void OnEnable() {
		if (NormalWinIndicator) {
			NormalWinIndicator.GetComponent<MeshRenderer>().enabled = false;			
		}
	}
}
