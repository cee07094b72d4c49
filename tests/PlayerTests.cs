using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	[Fact]
	public void HopWalksTheWayHeldFacingIt()
	{
		Load(1);
		Play("60:Horizontal=-1");
		GameObject player = Find("Player");
		Assert.True(player.transform.position.x < -1);
		Assert.False(player.GetComponent<SpriteRenderer>().flipX);
		Assert.True(player.GetComponent<Animator>().GetBool("facingLeft"));
		Assert.Contains("sound: Player plays hop", Lines());

		float left = player.transform.position.x;
		Play("100:Horizontal=1");
		Assert.True(player.transform.position.x > left + 1);
		Assert.True(player.GetComponent<SpriteRenderer>().flipX);
		Assert.False(player.GetComponent<Animator>().GetBool("facingLeft"));
	}

	[Fact]
	public void InputInTheAirChangesNothing()
	{
		Load(1);
		Play("");
		Place("Player", 0, 4);
		Play("5:Horizontal=1");
		Assert.Equal(0, Body("Player").velocity.x);
		Assert.DoesNotContain(Lines(), line => line.Contains("hop"));
	}

	[Fact]
	public void StairsTurnThePlayerAndLeavingThemTurnsItBack()
	{
		Load(1);
		Place("Player", -12, 1.5f);
		Play("50:");
		GameObject player = Find("Player");
		CapsuleCollider2D capsule = player.GetComponent<CapsuleCollider2D>();
		Assert.Equal(45, player.transform.eulerAngles.z, 0.01f);
		Assert.Equal(CapsuleDirection2D.Horizontal, capsule.direction);
		Assert.NotEqual(0.5f, Find("Head").transform.localPosition.y);
		Assert.True(player.GetComponent<Animator>().GetBool("onStairs"));

		// A wall that meets the stairs, touched as well, leaves the player on them
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(-13.1f, 2, 0);
		wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 4);
		for (int frame = 0; frame < 10; frame++)
		{
			Play("");
			Assert.Equal(45, player.transform.eulerAngles.z, 0.01f);
		}

		Place("Player", 0, 1.5f);
		Play("50:");
		Assert.Equal(0, player.transform.eulerAngles.z, 0.01f);
		Assert.Equal(CapsuleDirection2D.Vertical, capsule.direction);
		Assert.Equal(0.655f, player.transform.position.y, 0.01f);
	}
}
