/*
 * Same two-step load, routed through the "iLoadingScreen" scene.
 */
using UnityEngine;

public class iLoadingScreen : LoadingScreen
{
    protected override void SetSceneToLoad(string SceneName)
    {
        MyScene = SceneName;
        Application.LoadLevel("iLoadingScreen");
    }
}
