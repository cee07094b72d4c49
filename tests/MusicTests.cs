using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MusicTests : GameTest
{
	[Fact]
	public void ThreeClipsPlayInTurn()
	{
		Engine.Clear();
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "one", length = 1 };
		PlayMusic playMusic = music.AddComponent<PlayMusic>();
		playMusic.Clip2 = new AudioClip { name = "two", length = 1 };
		playMusic.Clip3 = new AudioClip { name = "three", length = 1 };

		// Each clip starts as the one before it ends: at 0 s, 1 s and 2 s of game time
		List<string> played = new List<string>();
		float start = 0;
		for (int frame = 0; frame < 150; frame++)
		{
			Play("");
			foreach (string line in Lines())
			{
				start = played.Count == 0 ? Time.time : start;
				played.Add($"{line} at {Time.time - start:0.00}");
			}
		}
		Assert.Equal(new[] { "sound: Music plays one at 0.00", "sound: Music plays two at 1.00", "sound: Music plays three at 2.00" }, played);
	}
}
