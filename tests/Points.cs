/*
 * Checks selecting points by tapping, from the list and through history, by reading the content
 * popup, the tab sprites, the marker positions, the collider states, the camera and TouchControl's
 * statics.
 */
using UnityEngine;
using Xunit;

public class PointTests : AppTest
{
	[Fact]
	public void TapOnAPointShowsItEverywhere()
	{
		Device.Start(720, 1280);
		Device.Run("tap R_LU_1");
		UISprite contents = Get<UISprite>("ContentsPopup");
		Assert.Equal("LU_1_kor", contents.spriteName);
		Assert.Equal("LU_1", contents.atlas.name);
		Assert.NotNull(Find("CloseBtn"));
		Assert.Equal("lu_on_kor", Sprite("KyungRackBtn01/Background"));
		Assert.Equal("LU_1_on_kor", Sprite("Tab_LU/DragPanel/Grid/Spot_LU_1/Background"));
		Assert.Equal("LU_2_off_kor", Sprite("Tab_LU/DragPanel/Grid/Spot_LU_2/Background"));
		// The right marker goes to the R point and the left marker to the L point.
		Assert.Equal(At("model/KyungHyulKyungRack/R_LU_1"), At("TwinkleLeft"));
		Assert.Equal(At("model/KyungHyulKyungRack/L_LU_1"), At("TwinkleRight"));
		// Both colliders of the chosen point are turned off.
		Assert.False(Find("model/Collider_KyungHyul/R_LU_1").collider.enabled);
		Assert.False(Find("model/Collider_KyungHyul/L_LU_1").collider.enabled);
		Vector3 point = At("model/Collider_KyungHyul/R_LU_1");
		// The camera moves to the point's x and y at a z of 1.5.
		Assert.Equal(new Vector3(point.x, point.y, 1.5f).ToString(), At("CameraOrbit").ToString());
		Assert.Equal("eff_LU_on_kor", Sprite("Eff_LU/Background"));
		Assert.NotNull(Find("Tween_LU").GetComponent<iTween>());

		Device.Run("tap R_LU_2");
		// Choosing another point turns the first one's collider back on.
		Assert.True(Find("model/Collider_KyungHyul/R_LU_1").collider.enabled);
		Assert.Equal("LU_1_off_kor", Sprite("Tab_LU/DragPanel/Grid/Spot_LU_1/Background"));
	}

	[Fact]
	public void MidlinePointPutsBothMarkersOnItAndScrollsTheLongList()
	{
		// Marking GV as bought before the start makes its points exist.
		PlayerPrefs.SetString("meridian.gv", "purchasecomplete");
		Device.Start(720, 1280);
		Device.Run("tap GV_1");
		Assert.Equal("GV_1_kor", Sprite("ContentsPopup"));
		Assert.Equal(At("TwinkleLeft"), At("TwinkleRight"));
		Device.Run("tap GV_2");
		// Choosing GV_2 scrolls the long list to its end.
		Assert.Equal(1f, Get<UIScrollView>("Tab_GV/DragPanel").dragAmount.y);
	}

	[Fact]
	public void TapOnTheBodyOnNothingOrTooSoonChangesNothing()
	{
		Device.Start(720, 1280);
		Device.Run("tap Body");
		Device.Run("tap 5 5");
		Assert.Null(Find("ContentsPopup"));
		Device.Run("tap R_LU_1");
		// The popup is closed and a tap follows in the same frame, which counts as too soon, so
		// the selection stays R_LU_1.
		Find("CloseBtn").SendMessage("OnClick");
		Engine.Broadcast("OnTap", new TapGesture { Position = Device.OnScreen("R_LU_2"), Selection = Find("R_LU_2") });
		Device.Wait(0.5f);
		Assert.Equal("R_LU_1", TouchControl.Acupuncture);
		Assert.Null(Find("ContentsPopup"));
	}

	[Fact]
	public void PickFromTheListThenClose()
	{
		Device.Start(720, 1280);
		Device.Run("click KyungRackBtn01");
		Device.Run("click Spot_LU_2");
		Assert.Equal("LU_2_kor", Sprite("ContentsPopup"));
		Assert.Equal(At("model/KyungHyulKyungRack/L_LU_2"), At("TwinkleRight"));
		Device.Run("click CloseBtn");
		Assert.Null(Find("ContentsPopup"));
		Assert.Null(Find("CloseBtn"));
	}

	[Fact]
	public void BackAndNextWalkThePointsVisited()
	{
		Device.Start(720, 1280);
		Device.Run("tap R_LU_1");
		Device.Run("click KyungRackBtn01");
		Device.Run("click Spot_LU_2");
		Device.Run("click back");
		Assert.Equal("LU_1_kor", Sprite("ContentsPopup"));
		Assert.Equal(At("model/KyungHyulKyungRack/L_LU_1"), At("TwinkleRight"));
		Device.Run("click next");
		Assert.Equal("LU_2_kor", Sprite("ContentsPopup"));
	}

	[Fact]
	public void HistoryStopsAtItsEnds()
	{
		Device.Start(720, 1280);
		// Back with no history changes nothing.
		Device.Run("click back");
		Device.Run("tap R_LU_1");
		Device.Run("tap R_LU_2");
		Device.Run("click next");
		Assert.Equal("LU_2_kor", Sprite("ContentsPopup"));
		Device.Run("click back");
		Device.Run("click back");
		Assert.Equal("LU_1_kor", Sprite("ContentsPopup"));
		// Two backs from the second point stop at the first one, where historyNo is 1.
		Assert.Equal(1, TouchControl.historyNo);
	}
}
