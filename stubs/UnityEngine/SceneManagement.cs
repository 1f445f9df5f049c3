// Stand-in for the Unity engine, written from what the game's scripts call: loading a scene.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// At the end of this frame every object leaves the scene and the host builds the named one.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Host.sceneToLoad = sceneName;
		}
	}
}
