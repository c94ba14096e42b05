/*
 * Drives the flow effect, the rack's path tween and the marker shader with clicks and timed waits,
 * then checks sprites, positions and trail state along the way.
 */
using UnityEngine;
using Xunit;

public class FlowTests : AppTest
{
	/// <summary>
	/// This is the trail of the tween object that runs along the Line_LU nodes.
	/// </summary>
	static bool Trail { get { return Find("Tween_LU").GetComponent<TrailRenderer>().enabled; } }

	[Fact]
	public void FlowButtonRunsTheTrailsRoundAndStopsThem()
	{
		Device.Start(720, 1280);
		Device.Run("click KyungRackBtn01");
		Device.Run("click Eff_LU");
		Assert.Equal("eff_LU_on_kor", Sprite("Eff_LU/Background"));
		Assert.Equal(new Vector3(0, 0.7f, 2).ToString(), At("CameraOrbit").ToString());
		Assert.Equal(At("Line_LU/0"), At("Tween_LU"));
		Assert.False(Trail);
		// Over 3 s the trail turns on, then off, while the tween travels from node 0 towards node
		// 2.
		Device.Wait(1);
		Assert.True(Trail);
		Assert.Equal(At("Line_LU/2").y, At("Tween_LU").y);
		Assert.True(At("Tween_LU").x > At("Line_LU/1").x);
		Device.Wait(1);
		Assert.False(Trail);
		Device.Wait(1);
		Assert.True(At("Tween_LU").x > At("Line_LU/0").x);

		Device.Run("click Eff_LU");
		Assert.Equal("eff_LU_off_kor", Sprite("Eff_LU/Background"));
		Vector3 stopped = At("Tween_LU");
		Device.Wait(1);
		// After the flow is switched off, a further second of frames must leave the tween where it
		// stopped.
		Assert.Equal(stopped, At("Tween_LU"));
	}

	[Fact]
	public void HidingTheFlowButtonTurnsItOff()
	{
		Device.Start(720, 1280);
		Device.Run("click KyungRackBtn01");
		Device.Run("click Eff_LU");
		GameObject flow = Find("Eff_LU");
		Device.Run("click KyungRackBtn02");
		// The reference is taken before the tab switch, and the child is then read through its
		// transform rather than through Find.
		Assert.Equal("eff_LU_off_kor", flow.transform.FindChild("Background").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void ViewRackSendsTheRackAlongItsPathOnlyForLU()
	{
		Device.Start(720, 1280);
		Vector3 start = At("RackPath");
		Device.Run("click KyungRackBtn02");
		Device.Run("click ViewRack");
		Assert.Equal(start, At("RackPath"));
		Device.Run("click KyungRackBtn01");
		Device.Run("click ViewRack");
		Assert.NotEqual(start, At("RackPath"));
		// Five seconds is enough for the tween to finish, leaving the rack on the last node of
		// Path1_sute.
		Device.Wait(5);
		Vector3[] path = iTweenPath.GetPath("Path1_sute");
		Assert.Equal(path[path.Length - 1], At("RackPath"));
	}

	[Fact]
	public void MarkersTwinkle()
	{
		Device.Start(720, 1280);
		float before = Find("TwinkleLeft").renderer.material.floats["_RimPower"];
		Device.Wait(0.1f);
		float after = Find("TwinkleLeft").renderer.material.floats["_RimPower"];
		Assert.NotEqual(before, after);
		// The rim power changes within 0.1 s and stays between 0 and 4.
		Assert.InRange(after, 0, 4);
	}
}
