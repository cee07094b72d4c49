using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void ElevatorLocksInputThenSendsThePlayerToAnElevator()
	{
		Load(1);
		Transform player = Find("Player").transform;

		// Outside an elevator the button does nothing
		Play("2:");
		Play("A_button");
		Play("60:");
		Assert.Equal(0, player.position.x);

		Place("Player", 6, 0.655f);
		Play("2:");
		Play("A_button");
		Play("45:Horizontal=1");
		Assert.Equal(6, player.position.x);
		PlayUntil(() => player.position.y == 1.25f, 10);
		Assert.Contains(player.position.x, new[] { -20f, 6f, 24f });
		Play("30:Horizontal=1");
		Assert.Contains("sound: Player plays hop", Lines());
	}

	[Fact]
	public void StartPausesR1ResumesAndUseGoesToTheMenu()
	{
		Load(1);
		Play("Start");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "Resume Game = Right bumper.", "Main Menu = A" }, Engine.gui);
		Vector3 doc = Find("Doc").transform.position;
		Play("10:");
		Assert.Equal(doc, Find("Doc").transform.position);

		Play("R1");
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Engine.gui);

		Play("Start");
		Play("A_button");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Scenes.m_current);
	}

	[Fact]
	public void CameraMovesTowardsThePlayerKeepingItsZ()
	{
		Load(1);
		Place("Player", 10, 0.655f);
		Play("");
		Vector3 camera = Find("Main Camera").transform.position;
		Assert.Equal(0.08f, (camera - new Vector3(0, 1, -10)).magnitude, 0.001f);
		Assert.True(camera.x > 0);

		Play("200:");
		camera = Find("Main Camera").transform.position;
		Assert.Equal(10, camera.x, 0.001f);
		Assert.Equal(-10, camera.z);
	}

	[Fact]
	public void FootstepsPlayQuietly()
	{
		Load(1);
		Play("");
		Lines();
		Find("Doc").GetComponent<DocSounds>().FootStep();
		Find("Gary").GetComponent<EnemiesSound>().FootStep();
		string[] steps = Lines();
		Assert.Equal(2, steps.Length);
		Assert.StartsWith("sound: Doc plays footstep at volume ", steps[0]);
		Assert.StartsWith("sound: Gary plays footstep at volume ", steps[1]);
		Assert.All(steps, step => Assert.InRange(float.Parse(step.Split(' ').Last()), 0.01f, 0.02f));
	}
}
