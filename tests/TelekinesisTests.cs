using UnityEngine;
using Xunit;

public class TelekinesisTests : GameTest
{
	[Fact]
	public void ObjectsGlowNearThePlayerOnly()
	{
		Load(1);
		Play("");
		SpriteRenderer renderer = Find("Trash Can").GetComponent<SpriteRenderer>();
		Assert.Equal("Trash Can glowing", renderer.sprite.name);

		Place("Trash Can", -20, 0.4f);
		Play("");
		Assert.Equal("Trash Can", renderer.sprite.name);
	}

	[Fact]
	public void TelekinesisButtonLiftsWhatTheCursorIsOnAndFollowsIt()
	{
		Load(1);
		AbstractInteractableObject trashCan = Find("Trash Can").GetComponent<AbstractInteractableObject>();
		Rigidbody2D body = Body("Trash Can");
		Transform effect = Find("Trash Can Effect").transform;

		// With the cursor elsewhere nothing is lifted
		Play("5:R1");
		Assert.False(trashCan.IsHeld());

		// On it, the button lifts it: no gravity, its sound, the effect shown and turning
		Play("40:XboxRightStickH=-1");
		Play("");
		Lines();
		Play("R1");
		Assert.True(trashCan.IsHeld());
		Assert.Equal(0, body.gravityScale);
		Assert.Contains("sound: Trash Can plays telekinesis", Lines());
		Assert.True(effect.gameObject.activeSelf);
		float turned = effect.eulerAngles.z;
		Play("5:R1");
		Assert.Equal(turned + 18, effect.eulerAngles.z, 0.01f);

		// It follows the cursor as it moves
		Play("30:R1,XboxRightStickV=1");
		Assert.True(Find("Trash Can").transform.position.y > 1.5f);
		Assert.Equal("Trash Can", Find("Trash Can").GetComponent<SpriteRenderer>().sprite.name);

		// Let go far from the cursor, it flies no faster than m_maxVelocity, with gravity back and the effect hidden
		Place("Trash Can", 5, 3);
		Play("R1");
		Assert.True(body.velocity.magnitude > trashCan.m_maxVelocity);
		Play("");
		Assert.False(trashCan.IsHeld());
		Assert.Equal(1, body.gravityScale);
		Assert.False(effect.gameObject.activeSelf);
		Assert.True(body.velocity.magnitude <= trashCan.m_maxVelocity + 0.2f);
	}

	[Fact]
	public void FireExtinguisherHangsUntilFirstGrabbed()
	{
		Load(1);
		Place("Player", -7.5f, 0.655f);
		Play("50:");
		Rigidbody2D body = Body("Fire Extinguisher");
		Assert.True(body.isKinematic);
		Assert.Equal(2, Find("Fire Extinguisher").transform.position.y);

		Play("11:XboxRightStickV=1");
		Play("2:R1");
		Assert.True(Find("Fire Extinguisher").GetComponent<AbstractInteractableObject>().IsHeld());
		Assert.False(body.isKinematic);
	}
}
