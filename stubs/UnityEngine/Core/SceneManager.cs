// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: loads at the end of the frame, like Application.LoadLevel.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
	}
}
