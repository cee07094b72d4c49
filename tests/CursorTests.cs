using System;
using UnityEngine;
using Xunit;

public class CursorTests : GameTest
{
	[Fact]
	public void RightStickMovesTheCursorWithinItsRadius()
	{
		Load(1);
		Play("100:XboxRightStickH=1,XboxRightStickV=1");
		Vector3 local = Find("Cursor").transform.localPosition;
		Assert.Equal(3, local.magnitude, 0.001f);
		Assert.True(local.x > 0 && local.y > 0);
	}

	[Fact]
	public void CursorOverAnInteractableMarksIt()
	{
		Load(1);
		AbstractInteractableObject trashCan = Find("Trash Can").GetComponent<AbstractInteractableObject>();
		Play("40:XboxRightStickH=-1");
		Play("");
		Assert.True(trashCan.IsInteractable());

		Play("40:XboxRightStickH=1");
		Assert.False(trashCan.IsInteractable());
	}

	// The head turns to the cursor's height, flipped to the side it is on
	[Theory]
	[InlineData(-1, false)]
	[InlineData(1, true)]
	public void HeadLooksAtTheCursorOnEitherSide(float stick, bool flipX)
	{
		Load(1);
		Play($"40:XboxRightStickH={stick},XboxRightStickV=1");
		Transform head = Find("Head").transform;
		Vector3 toCursor = Find("Cursor").transform.position - head.position;
		float up = (float)(Math.Atan2(toCursor.y, Math.Abs(toCursor.x)) * 180 / Math.PI);
		Assert.Equal(flipX, head.GetComponent<SpriteRenderer>().flipX);
		Assert.Equal((flipX ? up + 360 : 360 - up) % 360, head.eulerAngles.z, 0.01f);
	}
}
