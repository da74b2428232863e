/*
 * Routes scene loads through the HyperBonus_Loading scene and keeps the target scene name.
 */
using UnityEngine;

public class HyperBonusLoadingScreen : LoadingScreen
{
	protected override void SetSceneToLoad(string SceneName)
	{
		MyScene = SceneName;
		Application.LoadLevel("HyperBonus_Loading");
	}
}
