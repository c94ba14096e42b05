/*
 * Checks the orbit camera by starting the app at 720×1280 and feeding it gestures, either as
 * scripted commands through Device.Run or as raw OnDrag and OnTwoFingerDrag broadcasts. The
 * results are read back from the orbit object's yaw, from where CameraOrbit sits relative to its
 * rig, from the main camera's field of view and from TouchControl's static x and y. Broadcasting
 * two gestures back to back puts them in the same frame, which scripted commands cannot do.
 */
using UnityEngine;
using Xunit;

public class CameraTests : AppTest
{
	static float Yaw(string name) { return Find(name).transform.eulerAngles.y; }
	static float FieldOfView { get { return Camera.main.fieldOfView; } }

	[Fact]
	public void DragOrbitsTwoFingersPanAndPinchZooms()
	{
		Device.Start(720, 1280);
		Device.Run("drag 100 0");
		// The yaw starts at 180, as the blocked drag further down shows, so a 100-pixel drag adds
		// 0.25 degrees; the last argument is the number of decimal places compared.
		Assert.Equal(180.25f, Yaw("CameraRig/OrbitObj"), 3);
		Device.Run("drag 0 -100000");
		// A vertical drag far beyond any real screen has to be clamped, and TouchControl.y stops
		// at exactly 100.
		Assert.Equal(100f, TouchControl.y);
		Device.Run("twofinger 40 0");
		Assert.NotEqual(At("CameraRig/OrbitObj"), At("CameraOrbit"));
		Device.Run("pinch 20");
		// The pinch starts from the field of view of 20, so the expected value is 20 − 20 × 0.02 ×
		// 2.1 = 20 − 0.84 = 19.16.
		Assert.Equal(20 - 20 * 0.02f * 2.1f, FieldOfView, 3);
	}

	[Fact]
	public void FieldOfViewStaysBetweenMaxZoomAnd45OnlyAfterATwoFingerDrag()
	{
		Device.Start(720, 1280);
		Device.Run("pinch 100");
		// No two-finger drag has happened yet, so even a pinch of 100 leaves the field of view at
		// 20.
		Assert.Equal(20f, FieldOfView);
		Device.Run("twofinger 0 10");
		Device.Run("pinch 100000");
		// Once a two-finger drag has happened, the field of view clamps at 5 on a huge pinch in
		// and at 45 on a huge pinch out.
		Assert.Equal(5f, FieldOfView);
		Device.Run("pinch -100000");
		Assert.Equal(45f, FieldOfView);
	}

	[Fact]
	public void DragRightAfterATwoFingerDragOrOnTheMenusDoesNotTurn()
	{
		Device.Start(720, 1280);
		Device.Run("drag 100 0 KyungRackBtn01");
		// The two-finger drag is broadcast just before the one-finger drag in the same frame, so
		// the drag follows it directly and must not turn the view, leaving x at 180.
		DragGesture drag = new DragGesture { Position = new Vector2(360, 640), DeltaMove = new Vector2(100, 0) };
		Engine.Broadcast("OnTwoFingerDrag", new DragGesture { Position = drag.Position, DeltaMove = new Vector2(0, 1) });
		Engine.Broadcast("OnDrag", drag);
		Assert.Equal(180f, TouchControl.x);
	}

	[Fact]
	public void PanPast19SnapsBack()
	{
		Device.Start(720, 1280);
		Device.Run("twofinger 1000 0");
		// A pan of 1000 goes past the limit, so CameraOrbit ends back on the rig's orbit object.
		Assert.Equal(At("CameraRig/OrbitObj"), At("CameraOrbit"));
	}

	[Fact]
	public void TouchLockFreezesTheModel()
	{
		Device.Start(720, 1280);
		Device.Run("click TouchLock");
		Assert.Equal("lock_on", Sprite("TouchLock/Background"));
		Device.Run("drag 100 0");
		Device.Run("twofinger 40 0");
		Device.Run("pinch 20");
		// While the lock is on, the drag, pan and pinch above change neither the angle nor the
		// orbit position.
		Assert.Equal(180f, TouchControl.x);
		Assert.Equal(At("CameraRig/OrbitObj"), At("CameraOrbit"));
		Device.Run("click TouchLock");
		Assert.Equal("lock_off", Sprite("TouchLock/Background"));
		Device.Run("drag 100 0");
		Assert.NotEqual(180f, TouchControl.x);
	}

	[Fact]
	public void HomePutsTheCameraBackAndClosesTheContent()
	{
		Device.Start(720, 1280);
		Vector3 start = At("CameraOrbit");
		Device.Run("tap R_LU_1");
		Device.Run("drag 100 0");
		Device.Run("click Home");
		// Home returns CameraOrbit to where it was at start, even after a point was tapped and the
		// view turned.
		Assert.Equal(start, At("CameraOrbit"));
		Assert.Null(Find("ContentsPopup"));
		Assert.Null(Find("CloseBtn"));
		Device.Run("hover Home true");
		Assert.Equal("home_on", Sprite("Home/Background"));
		Device.Run("hover Home false");
		Assert.Equal("home_off", Sprite("Home/Background"));
	}

	[Fact]
	public void LoadingSceneOrbitTurnsPansAndSnapsBack()
	{
		Device.Start(720, 1280);
		Device.Run("drag 10 0");
		// The loading scene's own orbit turns 10 pixels into a yaw of 25.
		Assert.Equal(25f, Yaw("DefaultOrbitObj"), 3);
		Device.Run("drag 10 0 KyungRackBtn01");
		Device.Run("twofinger 100 0");
		Assert.Equal(25f, Yaw("DefaultOrbitObj"), 3);
		Assert.NotEqual(At("DefaultOrbitObj"), At("DefaultCameraOrbit"));
		DragGesture drag = new DragGesture { Position = new Vector2(360, 640), DeltaMove = new Vector2(10, 0) };
		Engine.Broadcast("OnTwoFingerDrag", drag);
		Engine.Broadcast("OnDrag", drag);
		// The paired broadcast is followed by 0.1 s of frames, and the yaw still reads 25.
		Device.Wait(0.1f);
		Assert.Equal(25f, Yaw("DefaultOrbitObj"), 3);
		Device.Run("twofinger 1000 0");
		Assert.Equal(At("DefaultOrbitObj"), At("DefaultCameraOrbit"));
	}

	[Fact]
	public void ListCameraFollowsItsCornersAsTheInterfaceCameraSeesThem()
	{
		Device.Start(720, 1280);
		Camera list = Get<Camera>("ListCamera");
		// The rects are compared through ToString, so only the printed digits have to match.
		Assert.Equal(new Rect(20f / 720, 150f / 1280, 120f / 720, 980f / 1280).ToString(), list.rect.ToString());
		// The orthographic size equals the rect's height fraction, 980/1280 ≈ 0.7656, to four
		// places.
		Assert.Equal(980f / 1280, list.orthographicSize, 4);
	}
}
