/*
 * Hands a scene build index straight to SceneManager.LoadScene.
 */
using UnityEngine.SceneManagement;

public static class LevelLoader
{
	public static void LoadLevel(int level)
	{
		SceneManager.LoadScene (level);
	}
}
