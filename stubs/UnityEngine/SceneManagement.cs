namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public int buildIndex;
}

/// <summary>
/// A load takes effect at the end of the frame.
/// </summary>
public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;

    public static void LoadScene(string sceneName) => Engine.sceneToLoad = Engine.scenes.FindIndex(scene => scene.name == sceneName);

    public static Scene GetActiveScene() => Engine.activeScene;
}
