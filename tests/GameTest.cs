using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game in a scene built by example/ and plays it as a player would
public abstract class GameTest
{
	protected StringWriter m_output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(m_output);
		Engine.quit = false;
		Time.timeScale = 1;
	}

	protected static void Load(int scene) => Scenes.Load(scene);

	protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

	protected static void Place(string name, float x, float y, float z = 0) => Find(name).transform.position = new Vector3(x, y, z);

	protected static void Play(string line) => Program.Play(line);

	// Plays empty frames until done, at most the given number
	protected static void PlayUntil(Func<bool> done, int most)
	{
		for (int frame = 0; frame < most && !done(); frame++)
		{
			Play("");
		}
		Assert.True(done());
	}

	protected static Rigidbody2D Body(string name) => Find(name).GetComponent<Rigidbody2D>();

	// The lines written since the last look
	protected string[] Lines()
	{
		string[] lines = m_output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		m_output.GetStringBuilder().Clear();
		return lines;
	}
}
