using UnityEngine;

public class QQ100WinIndicators : MonoBehaviour {

		public GameObject NormalWinIndicator;
		
		// Use this for initialization
		void Start () {
		}
	
		// Update is called once per frame
		void Update () {
		
		}
		
		void OnEnable()
		{
				// Hides the normal win indicator's renderer while this object is enabled; nothing
				// here turns it back on.
				if(NormalWinIndicator)
				{
						NormalWinIndicator.GetComponent<MeshRenderer>().enabled = false;
				}
		}
}
