/*
 * Same two-step load, routed through the "iLoadingScreenAndroid" scene instead.
 */
using UnityEngine;

public class iLoadingScreenAndroid : LoadingScreen
{
    protected override void SetSceneToLoad(string SceneName)
    {
        MyScene = SceneName;

        Application.LoadLevel("iLoadingScreenAndroid");
    }
}
