/*
 * Scene helpers: a name lookup over the currently loaded scenes, and a load of the next scene in
 * build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Utils
{
	public static class SceneUtils
	{
		public static bool IsSceneLoaded( string sceneName )
		{
			for( int i = 0; i < SceneManager.sceneCount; i++ )
			{
				if( SceneManager.GetSceneAt( i ).name == sceneName )
				{
					return true;
				}
			}

			return false;
		}

		public static void LoadNextScene()
		{
			Scene activeScene = SceneManager.GetActiveScene();
			// Clamping keeps the index inside the build list. With five scenes, index 2 loads
			// scene 3, while index 4 reloads scene 4.
			int nextIndex = Mathf.Clamp(
				activeScene.buildIndex + 1,
				0,
				SceneManager.sceneCountInBuildSettings - 1 );

			if( nextIndex >= SceneManager.sceneCountInBuildSettings )
			{
				nextIndex = SceneManager.sceneCountInBuildSettings;
			}

			SceneManager.LoadScene( nextIndex );
		}
	}
}
