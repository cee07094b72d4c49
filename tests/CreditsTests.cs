using UnityEngine;
using Xunit;

public class CreditsTests : GameTest
{
	[Fact]
	public void RollMovesAndQuitsAfterTwentyTwoSeconds()
	{
		Load(2);
		Play("1090:");
		Assert.False(Engine.quit);
		Assert.True(Find("Credits Roll").transform.position.z < -30);

		Play("20:");
		Assert.True(Engine.quit);
	}
}
