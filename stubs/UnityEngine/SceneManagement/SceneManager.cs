// Stand-in for the engine's SceneManager: the scene loads at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Host.RequestScene(sceneName);
		}
	}
}
