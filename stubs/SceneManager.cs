// Stand-in for Unity's scene manager: loads a scene of Engine.scenes.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Engine.Load(sceneName);
}
