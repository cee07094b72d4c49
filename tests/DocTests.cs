using UnityEngine;
using Xunit;

public class DocTests : GameTest
{
	private static DocAI Doc() => Find("Doc").GetComponent<DocAI>();

	[Fact]
	public void MarchesInWhenThePlayerIsNearThenPatrols()
	{
		Load(1);
		Play("20:");
		Assert.Equal(DocState.START, Doc().GetState());
		Assert.Equal(5, Find("Doc").transform.position.z);

		Place("Player", 5, 0.655f);
		Play("");
		Assert.Equal(DocState.MARCH, Doc().GetState());
		PlayUntil(() => Doc().GetState() == DocState.PATROL, 60);
		Assert.Equal(0, Find("Doc").transform.position.z);
		Assert.NotEqual(0, Body("Doc").velocity.x);
	}

	// Fleeing, it calls a living Gary in range, and screams otherwise
	[Theory]
	[InlineData(true, "sound: Doc plays call to gary")]
	[InlineData(false, "sound: Doc plays scream")]
	public void FleesFromThePlayerThenCoolsDownAndPatrols(bool garyAlive, string call)
	{
		Load(1);
		Place("Doc", 14, 0.655f);
		Play("2:");
		if (!garyAlive)
		{
			Find("Gary").GetComponent<OrderlyAI>().SetState(OrderlyState.DEAD);
		}
		Lines();

		Place("Player", 11, 0.655f);
		Play("2:");
		Assert.Equal(DocState.FLEE, Doc().GetState());
		Assert.Contains(call, Lines());
		Assert.Equal(4, Body("Doc").velocity.x);

		PlayUntil(() => Doc().GetState() == DocState.COOLDOWN, 80);
		Assert.True(Find("Doc").transform.position.x > 18.9f);
		Play("");
		Assert.Equal(0, Body("Doc").velocity.x);
		Play("95:");
		Assert.Equal(DocState.COOLDOWN, Doc().GetState());
		Play("5:");
		Assert.Equal(DocState.PATROL, Doc().GetState());
	}

	[Fact]
	public void TurnsAtAWall()
	{
		Load(1);
		Place("Doc", 27, 0.655f);
		Play("2:");
		float patrol = Body("Doc").velocity.x;

		Place("Doc", 29.35f, 0.655f);
		Play("2:");
		Assert.Equal(-patrol, Body("Doc").velocity.x);
	}

	// A fast object knocks it out onto its back, a slow one stuns it for m_stunTime
	[Theory]
	[InlineData(10, DocState.DEAD)]
	[InlineData(5, DocState.STUNNED)]
	public void ThrownObjectKnocksOutOrStuns(float speed, DocState hit)
	{
		Load(1);
		Place("Doc", 14, 0.655f);
		Play("2:");
		Lines();
		Place("Trash Can", 15.2f, 0.4f);
		Body("Trash Can").velocity = new Vector2(-speed, 0);
		Play("20:");
		Assert.Equal(hit, Doc().GetState());
		Assert.Contains("sound: Doc plays hit", Lines());
		if (hit == DocState.DEAD)
		{
			Assert.Equal(270, Find("Doc").transform.eulerAngles.z, 0.01f);
		}
		else
		{
			Assert.Equal(0, Body("Doc").velocity.x);
			PlayUntil(() => Doc().GetState() == DocState.PATROL, 100);
		}
	}

	[Fact]
	public void RestingObjectIsIgnoredWhileNear()
	{
		Load(1);
		Place("Doc", 14, 0.655f);
		Play("2:");
		Place("Trash Can", 14, 0.4f);
		Play("3:");
		Assert.Equal(DocState.PATROL, Doc().GetState());

		Body("Trash Can").velocity = new Vector2(-10, 0);
		Play("3:");
		Assert.Equal(DocState.PATROL, Doc().GetState());
	}
}
