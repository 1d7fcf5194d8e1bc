// A stand-in for Unity's scene loading: the start builds the scene.
namespace UnityEngine.SceneManagement;

public record struct Scene(string name);

public static class SceneManager
{
	public static System.Action build;
	static Scene active;

	public static void LoadScene(string name)
	{
		GameObject.scene.Clear();
		MonoBehaviour.routines.Clear();
		active = new Scene(name);
		build();
	}

	public static Scene GetActiveScene() => active;
}
