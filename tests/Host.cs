using System.IO;
using UnityEngine;

// Loads a scene of the player and runs the player's commands, its output kept for the test.
static class Host
{
	static bool started;
	public static StringWriter output = new StringWriter();

	public static void Load(string scene)
	{
		if (!started)
		{
			PlayerPrefs.path = null;
			Program.Start(output);
			started = true;
		}
		// Output is cleared only on each load, so Run returns everything printed since the last
		// Load, not just its own lines.
		output.GetStringBuilder().Clear();
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
		Engine.LoadScene(scene);
	}

	public static string Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
		return output.ToString();
	}

	public static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
}
