using UnityEngine;

public class ForceCameraAspect : MonoBehaviour {

    [SerializeField]
    Camera LoginCamera;

	// Use this for initialization
	void Start () {
        // Forces a 3:2 aspect once at Start; later resizes do not reapply it.
        LoginCamera.aspect = 1.5f;
	}
}
