/*
 * Routes scene changes through an intermediate loading scene. SetSceneToLoad stores the target
 * name and loads the loading scene; a script there later sends LoadLoadingScreenScene, and
 * LoadScene then loads the stored scene and broadcasts how long the call took.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
    // the scene we are going to be loading
    protected string MyScene;

    // keep this object around
    void Awake()
    {
        // Surviving scene loads keeps MyScene and the listeners alive between the two loads.
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        Messenger<string>.AddListener(MessengerMessageType.SetLoadingScreenScene, SetSceneToLoad);
        Messenger<bool>.AddListener(MessengerMessageType.LoadLoadingScreenScene, LoadScene);
    }

    void OnDisable()
    {
        Messenger<string>.RemoveListener(MessengerMessageType.SetLoadingScreenScene, SetSceneToLoad);
        Messenger<bool>.RemoveListener(MessengerMessageType.LoadLoadingScreenScene, LoadScene);
    }

    void LoadScene(bool b)
    {
        // test the load time
        System.DateTime startDateTime = System.DateTime.Now;
        Application.LoadLevel(MyScene);
        
        // Wall-clock time around the LoadLevel call only.
        System.TimeSpan ts = System.DateTime.Now - startDateTime;
        Messenger<LevelLoadTimeMetric>.Broadcast(MessengerMessageType.SceneLoadedTime, new LevelLoadTimeMetric(ts, MyScene));
    }

    protected virtual void SetSceneToLoad(string SceneName)
    {
        MyScene = SceneName;
        Application.LoadLevel("LoadingScreen");
    }
}

class LevelLoadTimeMetric
{
    public System.TimeSpan Span;
    public string Level;

    public LevelLoadTimeMetric(System.TimeSpan S, string L)
    {
        Span = S;
        Level = L;
    }
}
