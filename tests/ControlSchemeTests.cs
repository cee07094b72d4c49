using UnityEngine;
using Xunit;

public class ControlSchemeTests
{
	[Fact]
	public void EachCommandMapsToItsInputForXboxAndPs4()
	{
		GlobalControlScheme scheme = new GameObject("Control Scheme").AddComponent<GlobalControlScheme>();
		ControlNames[] commands = { ControlNames.MOVEH, ControlNames.MOVEV, ControlNames.CURSORH, ControlNames.CURSORV, ControlNames.TELEKENISIS, ControlNames.USE, ControlNames.START };
		string[] xbox = { "Horizontal", "Vertical", "XboxRightStickH", "XboxRightStickV", "R1", "A_button", "Start" };
		string[] ps4 = { "Horizontal", "Vertical", "RightHorizontal", "RightVertical", "R1", "Fire1", "Share" };
		for (int i = 0; i < commands.Length; i++)
		{
			scheme.m_controlllerType = Controllers.XBOX;
			Assert.Equal(xbox[i], scheme.GetInputName(commands[i]));
			scheme.m_controlllerType = Controllers.PS4;
			Assert.Equal(ps4[i], scheme.GetInputName(commands[i]));
		}
	}
}
