/*
 * The tests set the building's width and compute end wall spacings for the centre and column
 * spacing types. They also constrain values with range, integer range and list dimensions.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The rules that the bays and the dimension controls rest on: end wall spacings computed from
/// the width, and a dimension's steps and clamps.
/// </summary>
public class DimensionRulesTests : SceneTest
{
	/// <summary>
	/// Width is set on the singleton before Compute, because the results change with it, which
	/// shows that Compute reads the width from the building.
	/// </summary>
	private static float[] Spacings(EEndWallBaySpacingType a_eType, float a_fWidth)
	{
		BuildingShapeAndDimensions.Instance.Width = a_fWidth;
		EndWallBaySpacings oSpacings = new EndWallBaySpacings { spacingType = a_eType };
		oSpacings.Compute();
		return oSpacings.BaySpacings.ToArray();
	}

	[Fact]
	public void EndWallSpacingsFollowTheWidthAroundTheirThresholds()
	{
		// A project is created so that the building singleton holds a project before its width is
		// set.
		CreateProjects("Shed");

		// Centre spacing: a width of 9 gives three bays of 3, and 10 gives 3, 4, 3. A width of
		// 11.9 gives 4.5, 2.9, 4.5, and 12 gives 3, 6, 3. Column spacing halves the width: 11.9
		// gives 5.95 twice. The 11.9 centre values are rounded to 3 places to drop float error.
		Assert.Equal(new[] { 3f, 3f, 3f }, Spacings(EEndWallBaySpacingType.CenterSpacing, 9));
		Assert.Equal(new[] { 3f, 4f, 3f }, Spacings(EEndWallBaySpacingType.CenterSpacing, 10));
		Assert.Equal(new[] { 4.5f, 2.9f, 4.5f }, Spacings(EEndWallBaySpacingType.CenterSpacing, 11.9f).Select(v => (float)System.Math.Round(v, 3)));
		Assert.Equal(new[] { 3f, 6f, 3f }, Spacings(EEndWallBaySpacingType.CenterSpacing, 12));
		Assert.Equal(new[] { 5.95f, 5.95f }, Spacings(EEndWallBaySpacingType.ColumnSpacing, 11.9f));
		Assert.Equal(new[] { 6f, 6f }, Spacings(EEndWallBaySpacingType.ColumnSpacing, 12));
	}

	[Fact]
	public void DimensionsSnapToTheirStepOrListAndClampToTheirRange()
	{
		// For a range of 2 to 6 in steps of 0.5, 3.7 becomes 3.5, 7 becomes 6 and 1 becomes 2.
		AccessoryDimension oRange = new AccessoryDimension { dimensionType = EAccessoryDimensionType.Range, rangeMin = 2, RangeMax = 6, step = 0.5f };
		Assert.Equal(3.5f, oRange.Constrain(3.7f));
		Assert.Equal(6f, oRange.Constrain(7f));
		Assert.Equal(2f, oRange.Constrain(1f));

		AccessoryDimension oInteger = new AccessoryDimension { dimensionType = EAccessoryDimensionType.IntRange, rangeMin = 1, RangeMax = 5, step = 0.2f };
		// An integer range rounds to a whole number, so 2.6 becomes 3 even though the step is 0.2.
		Assert.Equal(3f, oInteger.Constrain(2.6f));

		// A list dimension picks the nearest value, even from an unsorted list: 2.4 becomes 2.
		AccessoryDimension oList = new AccessoryDimension { dimensionType = EAccessoryDimensionType.List, valueList = new List<float> { 3, 1, 2 } };
		Assert.Equal(2f, oList.Constrain(2.4f));
	}
}
