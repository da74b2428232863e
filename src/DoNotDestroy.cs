/*
 * Keeps its GameObject alive across scene loads, starting from Start.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour {

    void Start () {
        DontDestroyOnLoad(this.gameObject);
    }
	
}
