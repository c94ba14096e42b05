/*
 * Checks how the layout adapts to screen width by restarting the app at several sizes and reading
 * positions, heights, scales and clip regions.
 */
using UnityEngine;
using Xunit;

public class LayoutTests : AppTest
{
	/// <summary>
	/// This clears static state before each start, so that one test can try several screen sizes in
	/// turn.
	/// </summary>
	static Transform Start(int width, int height, string name)
	{
		Restart();
		Device.Start(width, height);
		return Find(name).transform;
	}

	[Fact]
	public void AutoResizeFitsEachWidthGroupAndLeavesOtherWidths()
	{
		// Each row gives the width, height, expected menu x and y, and sprite height.
		foreach (int[] w in new[] { new[] { 480, 800, 200, -20, 790 }, new[] { 720, 1280, 310, -30, 790 }, new[] { 1200, 1920, 550, -40, 883 } })
		{
			Transform menu = Start(w[0], w[1], "RightMenu");
			Assert.Equal(new Vector3(w[2], w[3], 0), menu.localPosition);
			Assert.Equal(w[4], menu.GetComponent<UISprite>().height);
			Assert.Equal(w[0] == 1200 ? 542.7f : 567f, menu.GetComponent<AutoResize>().ContentPopup.localScale.x);
			Assert.Equal(w[0] == 1200 ? new Vector3(310, -377, 0) : new Vector3(261, -404, 0), menu.GetComponent<AutoResize>().CloseButton.localPosition);
		}
		// A width of 900 is in none of the groups, so the menu keeps x 400 and height 1000.
		Transform other = Start(900, 1600, "RightMenu");
		Assert.Equal(new Vector3(400, 0, 0), other.localPosition);
		Assert.Equal(1000, other.GetComponent<UISprite>().height);
	}

	[Fact]
	public void ScrollPanelMovesOnlyForTheFirstTwoGroups()
	{
		foreach (int width in new[] { 600, 1080 })
		{
			Transform panel = Start(width, 1280, "ListPanel");
			Assert.Equal(new Vector3(0, 408, -1), panel.localPosition);
			// The clip region is checked through its printed form.
			Assert.Equal("(0.0, -408.0, 61.5, 854.0)", panel.GetComponent<UIPanel>().baseClipRegion.ToString());
		}
		Transform kept = Start(1280, 1280, "ListPanel");
		Assert.Equal(Vector3.zero, kept.localPosition);
	}

	[Fact]
	public void TabButtonsShrinkOnlyForTheFirstTwoGroups()
	{
		Assert.Equal(0.9f, Start(768, 1280, "KyungRackBtn01").localScale.y);
		Assert.Equal(0.9f, Start(1440, 2560, "KyungRackBtn01").localScale.y);
		// The button shrinks to 0.9 at 768 and 1440 but keeps its scale at 1600.
		Assert.Equal(1f, Start(1600, 2560, "KyungRackBtn01").localScale.y);
	}

	[Fact]
	public void ListStartsAtItsStartWhenItLoads()
	{
		Device.Start(720, 1280);
		GameObject tab = Get<BtnControl>("KyungRackBtn01").KyungHyul;
		// The list is scrolled to its end before the tab is opened, and opening the tab must bring
		// it back to zero.
		tab.transform.FindChild("DragPanel").GetComponent<UIScrollView>().SetDragAmount(0, 1, false);
		Device.Run("click KyungRackBtn01");
		Assert.Equal(Vector2.zero.ToString(), Get<UIScrollView>("Tab_LU/DragPanel").dragAmount.ToString());
	}
}
