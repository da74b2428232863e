/*
 * Records the requested scene and loads the UltimateAces_Loading scene in its place.
 */
using UnityEngine;

public class UltimateAcesLoadingScreen : LoadingScreen
{
	protected override void SetSceneToLoad(string SceneName)
	{
		MyScene = SceneName;
		Application.LoadLevel("UltimateAces_Loading");
	}
}
