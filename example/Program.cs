using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: does the host's part, building the scenes and playing frames from typed input
public static class Program
{
	public static void Main(string[] args)
	{
		// The controller named on the command line, XBOX by default
		if (args.Length > 0)
		{
			Scenes.m_controller = Enum.Parse<Controllers>(args[0], true);
		}
		Scenes.Load(0);

		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Play(line);
			Print();
		}
	}

	// Plays one line of input, [N:]token,token,... for N frames
	public static void Play(string line)
	{
		int frames = 1;
		int colon = line.IndexOf(':');
		if (colon > 0 && int.TryParse(line.Substring(0, colon), out int count))
		{
			frames = count;
			line = line.Substring(colon + 1);
		}

		// name=value sets an axis, any other token holds a button
		List<string> buttons = new List<string>();
		Dictionary<string, float> axes = new Dictionary<string, float>();
		foreach (string token in line.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
		{
			int equals = token.IndexOf('=');
			if (equals < 0)
			{
				buttons.Add(token);
			}
			else
			{
				axes[token.Substring(0, equals).Trim()] = float.Parse(token.Substring(equals + 1), CultureInfo.InvariantCulture);
			}
		}

		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			Engine.Frame(buttons, axes);
			if (Engine.sceneToLoad >= 0)
			{
				Scenes.Load(Engine.sceneToLoad);
			}
		}
	}

	// The time, the scene and the GUI, then each active object that has a game script or a body
	private static void Print()
	{
		Console.WriteLine($"time {Time.time:0.00}  scene {Scenes.m_current}  timeScale {Time.timeScale}  gui [{string.Join(" | ", Engine.gui)}]");
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && (o.GetComponent<MonoBehaviour>() != null || o.GetComponent<Rigidbody2D>() != null)))
		{
			string text = $"  {o.name}  at {Show(o.transform.position)}  z {o.transform.eulerAngles.z:0.#}";
			Rigidbody2D body = o.GetComponent<Rigidbody2D>();
			SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
			if (body != null)
			{
				text += $"  velocity {Show(body.velocity)}";
			}
			if (renderer != null)
			{
				text += $"  sprite {renderer.sprite?.name}  flipX {renderer.flipX}";
			}
			if (o.GetComponent<DocAI>() != null)
			{
				text += $"  state {o.GetComponent<DocAI>().GetState()}";
			}
			if (o.GetComponent<OrderlyAI>() != null)
			{
				text += $"  state {o.GetComponent<OrderlyAI>().GetState()}";
			}
			if (o.GetComponent<AbstractInteractableObject>() != null)
			{
				text += $"  held {o.GetComponent<AbstractInteractableObject>().IsHeld()}";
			}
			Console.WriteLine(text);
		}
	}

	private static string Show(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
}
