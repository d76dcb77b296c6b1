/*
 * Exercises UI widgets through Host commands. The count input is driven by its buttons, arrow
 * keys, wheel and typed text, and is clamped to its range. A scroll panel reacts to the wheel only
 * while the mouse is over it, and the atlas wrapper tracks its texture.
 */
using Xunit;

public class WidgetTests
{
	[Fact]
	public void CountInputFollowsButtonsKeysWheelAndTyping()
	{
		Host host = new Host();
		// The count starts at 1, so one click of Add reports 2.
		Assert.Contains("CountInput changed: 2", host.Run("click CountInput/AddButton"));
		host.Run("key DownArrow down", "key DownArrow up", "scroll -1", "scroll -1");
		Assert.Equal("CountInput/InputField: 3", host.Run("show CountInput/InputField"));
		host.Run("type CountInput/InputField 7", "submit CountInput/InputField");
		Assert.Equal("CountInput/InputField: 7", host.Run("show CountInput/InputField"));
	}

	[Fact]
	public void CountInputClampsAndDisablesButtonsAtBothEnds()
	{
		Host host = new Host();
		host.Run("type CountInput/InputField 99");
		// Typed values are clamped to the range 0 to 10. At the top end Add is disabled, and at
		// the bottom end Subtract is.
		Assert.Equal("CountInput/InputField: 10", host.Run("show CountInput/InputField"));
		Assert.Equal("CountInput/AddButton: enabled false", host.Run("show CountInput/AddButton"));
		host.Run("type CountInput/InputField -5");
		Assert.Equal("CountInput/InputField: 0", host.Run("show CountInput/InputField"));
		Assert.Equal("CountInput/SubtractButton: enabled false", host.Run("show CountInput/SubtractButton"));
		Assert.Equal("CountInput/AddButton: enabled true", host.Run("show CountInput/AddButton"));
	}

	[Fact]
	public void CountInputWithMaxZeroIsDisabled()
	{
		Host host = new Host();
		host.Run("type CountInputEmpty/InputField 5", "click CountInputEmpty/AddButton", "scroll -1");
		// With a max of zero the field stays blank and disabled, and typing, clicking and
		// scrolling leave it so.
		Assert.Equal("CountInputEmpty/InputField:  (disabled)", host.Run("show CountInputEmpty/InputField"));
		Assert.Equal("CountInputEmpty/AddButton: enabled false", host.Run("show CountInputEmpty/AddButton"));
	}

	[Fact]
	public void WheelScrollsPanelOnlyUnderMouseAndWithinEnds()
	{
		Host host = new Host();
		host.Run("mouse 640 360", "scroll -1");
		// At the top of the panel, scrolling up leaves the bar at 0.
		Assert.Equal("ScrollPanel/ScrollBar: 0", host.Run("show ScrollPanel/ScrollBar"));
		host.Run("scroll 3");
		Assert.Equal("ScrollPanel/ScrollBar: 0.3", host.Run("show ScrollPanel/ScrollBar"));
		// The point (10, 10) lies outside the panel, so the wheel there does not move the bar.
		host.Run("mouse 10 10", "scroll 3");
		Assert.Equal("ScrollPanel/ScrollBar: 0.3", host.Run("show ScrollPanel/ScrollBar"));
	}

	[Fact]
	public void AtlasWrapperAnswersFromBaseAndFollowsItsTexture()
	{
		Host host = new Host();
		Assert.Equal("Atlas: sword,apple,axe material Unlit/Transparent Colored atlas1", host.Run("show Atlas"));
		// Swapping the texture changes only the texture name. The sprite list and material still
		// come from the base atlas.
		Assert.Equal("Atlas: sword,apple,axe material Unlit/Transparent Colored atlas2", host.Run("atlastexture atlas2", "show Atlas"));
	}
}
