// Stands in for Unity's SceneManager (UnityEngine.SceneManagement): loads a scene of the build by
// name at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			int index = Host.SceneIndex(sceneName);
			if (index < 0)
				Debug.LogError("Scene '" + sceneName + "' is not in the build");
			else
				Host.pending = index;
		}
	}
}
