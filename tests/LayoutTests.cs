/*
 * The tests check that a lower display priority puts one text field ahead of another for typing,
 * and that a UI anchor and the 3D camera viewport are recomputed when the screen size changes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The scheduler draws the controls by priority; anchors and 3D viewports follow the screen.
/// </summary>
public class LayoutTests : SceneTest
{
	[Fact]
	public void LowerPriorityControlIsDrawnFirstAndTakesTheTap()
	{
		CreateProjects("Site");
		Run("tap Next", "tap Next", "tap Next");
		// A field over the street field, registered after it
		TextField rStreet = m_oHost.Find<TextField>("Street");
		// A new field named Cover is placed at the street field's position under the same parent.
		// Its priority of -1 is expected to make it take text aimed at the street field.
		TextField rCover = m_oHost.scene.MakeTextField<TextField>("Cover", rStreet.transform.parent, rStreet.transform.localPosition.x, rStreet.transform.localPosition.y);
		rCover.ControlDisplayPriority = -1;
		m_oHost.RunFramesUntilTransitionsEnd();

		Run("type Street 5 Main Street");
		Assert.Equal("[5 Main Street]", Shown("Localisation/Cover"));
		Assert.Equal("[]", Shown("Localisation/Street"));

		// With a priority of 1, the street field gets the typing back.
		rCover.ControlDisplayPriority = 1;
		Run("type Street 7 Main Street");
		Assert.Equal("[7 Main Street]", Shown("Localisation/Street"));
	}

	[Fact]
	public void AnchorAndViewportFollowTheScreenSize()
	{
		Assert.Equal("anchored at (-5.1, 3.0, 0.0)", Shown("UI/LeftEdge"));
		Assert.Equal("viewport 0.075 0 0.925 1", Shown("ThreeDViews/ThreeDCamera"));

		// At 1280 by 800 the left edge anchor moves from -5.1 to -6.1 and the viewport narrows
		// from 0.075 to 0.063. The frame applies the new size before the check.
		EngineHost.SetScreenSize(1280, 800);
		Run("frames 1");

		Assert.Equal("anchored at (-6.1, 3.0, 0.0)", Shown("UI/LeftEdge"));
		Assert.Equal("viewport 0.063 0 0.938 1", Shown("ThreeDViews/ThreeDCamera"));
	}
}
