using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// Start and Credits open their scenes; Quit ends the game
	[Theory]
	[InlineData("9:Mouse Y=1", "mouse 0", 1)]
	[InlineData("9:Mouse Y=-1", "A_button", 2)]
	[InlineData("10:Mouse X=1", "mouse 0", -1)]
	public void MouseTurnsThePointerOntoAButtonAndAClickOpensIt(string move, string click, int scene)
	{
		Load(0);
		Play(move);
		Play("");
		Assert.Equal(0, Scenes.m_current);

		Play(click);
		Assert.Equal(scene < 0, Engine.quit);
		Assert.Equal(scene < 0 ? 0 : scene, Scenes.m_current);
	}

	[Fact]
	public void LeftStickTurnsThePointerToo()
	{
		Load(0);
		Play("10:Vertical=1");
		Assert.True(Find("Pointer").transform.position.y > 2.5f);
		Play("mouse 0");
		Assert.Equal(1, Scenes.m_current);
	}

	[Fact]
	public void ClickOnNoButtonDoesNothing()
	{
		Load(0);
		Play("3:");
		Play("mouse 0");
		Play("A_button");
		Assert.Equal(0, Scenes.m_current);
		Assert.False(Engine.quit);
	}
}
