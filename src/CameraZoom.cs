/*
 * Animates the orthographic camera between two framings over 0.2 seconds. One framing is size 320
 * at (480, -320), the other size 270 at (555, -370). The plain and Alt zoom messages start the
 * same coroutines and differ only in the flag they pass. Listeners are added in OnEnable and
 * removed in OnDisable, so a disabled object ignores zoom messages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraZoom : MonoBehaviour {

	void OnEnable() {
		Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomIn, ZoomIn);
		Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomOut, ZoomOut);
		Messenger<bool>.AddListener(MessengerMessageType.AltPPCameraZoomIn, AltZoomIn);
		Messenger<bool>.AddListener(MessengerMessageType.AltPPCameraZoomOut, AltZoomOut);
	}

	void OnDisable() {
		Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomIn, ZoomIn);
		Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomOut, ZoomOut);
		Messenger<bool>.RemoveListener(MessengerMessageType.AltPPCameraZoomIn, AltZoomIn);
		Messenger<bool>.RemoveListener(MessengerMessageType.AltPPCameraZoomOut, AltZoomOut);
	}

	void AltZoomIn(bool b) {
		Debug.Log("AltZoomIn");
		// Nothing stops a zoom that is already running, so two started close together both write
		// the camera every frame until each one ends.
		StartCoroutine(ZoomIn(0.2f,false));
	}
	
	void AltZoomOut(bool b) {
		Debug.Log("AltZoomOut");
		StartCoroutine(ZoomOut(0.2f,false));
	}
	
	void ZoomIn(bool b) {
		Debug.Log("ZoomIn");
		StartCoroutine(ZoomIn(0.2f,true));
	}
	
	void ZoomOut(bool b) {
		Debug.Log("ZoomOut");
		StartCoroutine(ZoomOut(0.2f,true));
	}
	
	IEnumerator ZoomIn(float Duration,bool bPause) {
		float fTime=0;
		// Example: at 0.05 s per frame the loop runs 4 frames, and after the first frame Mult is
		// 0.25 and the size is 307.5. On the last frame Mult can pass 1, but Mathf.Lerp clamps it,
		// so the end values land exactly.
		while(fTime<Duration) {
			fTime+=Time.deltaTime;
			float Mult=fTime/Duration;
			camera.orthographicSize=Mathf.Lerp(320,270,Mult);
			Vector3 Pos=transform.position;
			Pos.y=Mathf.Lerp(-320,-370,Mult);
			Pos.x=Mathf.Lerp(480,555,Mult);
			transform.position=Pos;
			yield return 1;
		}
	}
	IEnumerator ZoomOut(float Duration,bool bPause) {
		float fTime=0;
		while(fTime<Duration) {
			fTime+=Time.deltaTime;
			float Mult=fTime/Duration;
			camera.orthographicSize=Mathf.Lerp(270,320,Mult);
			Vector3 Pos=transform.position;
			Pos.y=Mathf.Lerp(-370,-320,Mult);
			Pos.x=Mathf.Lerp(555,480,Mult);
			transform.position=Pos;
			yield return 1;
		}
	}
}
