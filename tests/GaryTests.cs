using UnityEngine;
using Xunit;

public class GaryTests : GameTest
{
	private static OrderlyAI Gary() => Find("Gary").GetComponent<OrderlyAI>();

	[Fact]
	public void HuntsAttacksThenCoolsDownAndPatrols()
	{
		Load(1);
		Play("2:");
		Assert.Equal(OrderlyState.PATROL, Gary().GetState());

		// In aggro range it hunts towards the player
		Place("Gary", 22, 0.655f);
		Place("Player", 18, 0.655f);
		Play("2:");
		Assert.Equal(OrderlyState.HUNT, Gary().GetState());
		Assert.Equal(-2.5f, Body("Gary").velocity.x);

		// In attack range it swings on the side it faces, and the hitbox reports the player
		PlayUntil(() => Gary().GetState() == OrderlyState.ATTACK, 80);
		Lines();
		Play("");
		Transform hitbox = Find("Hitbox").transform;
		Assert.True(hitbox.gameObject.activeSelf);
		Assert.True(hitbox.position.x < Find("Gary").transform.position.x);
		Assert.Contains("PLAYER WAS HIT", Lines());

		// After m_attackTime it cools down, then patrols
		Place("Player", 0, 0.655f);
		PlayUntil(() => Gary().GetState() == OrderlyState.COOLDOWN, 30);
		Assert.False(hitbox.gameObject.activeSelf);
		Assert.Contains("sound: Gary plays swing", Lines());
		Play("70:");
		Assert.Equal(OrderlyState.COOLDOWN, Gary().GetState());
		Play("10:");
		Assert.Equal(OrderlyState.PATROL, Gary().GetState());
	}

	// Heavy and fast knocks out, light and fast stuns, slow makes it hunt
	[Theory]
	[InlineData("Fire Extinguisher", 0.3f, 10, OrderlyState.DEAD)]
	[InlineData("Trash Can", 0.4f, 10, OrderlyState.STUNNED)]
	[InlineData("Trash Can", 0.4f, 3, OrderlyState.HUNT)]
	public void ThrownObjectHitsByMassAndSpeed(string thrown, float height, float speed, OrderlyState hit)
	{
		Load(1);
		Place("Gary", 22, 0.655f);
		Place("Player", 15, 0.655f);
		Play("2:");
		Body(thrown).isKinematic = false;
		Place(thrown, 23.2f, height);
		Body(thrown).velocity = new Vector2(-speed, 0);
		Play("30:");
		Assert.Equal(hit, Gary().GetState());
		if (hit == OrderlyState.DEAD)
		{
			Assert.Equal(270, Find("Gary").transform.eulerAngles.z, 0.01f);
		}
	}
}
