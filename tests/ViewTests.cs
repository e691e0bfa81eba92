/*
 * Checks camera switching, cab side views, the subway portal, mouse and touch look, and the ground
 * camera. Each test drives keys, view-button clicks and mouse or touch events through the loaded
 * scene. It then reads which train cameras and cab objects are active, or how a camera transform
 * turned. ViewButton waits before every click, and each label in a chain is the one the button
 * shows after the previous switch. The orbit's angle clamp is also called directly as a static
 * function.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ViewTests : Play
{
	/// <summary>Runs a frame, then taps the view button at the bottom left.</summary>
	void ViewButton(string label)
	{
		// 0.07 s spans two frames at the 30 fps the FPS test reads, so the button is redrawn with
		// its new label before the click.
		Do("wait 0.07");
		Click(label);
	}

	[Fact]
	public void CameraViews_KeysAndTheViewButtonSwitchTheTrainsCameras()
	{
		Load();
		// Key 1 toggles between the SD70 cab camera and the main camera, and key 2 selects the
		// front camera. Key 3 steps through station cameras 1 and 2.
		Do("key 1");
		Assert.Equal(new[] { "CameraSD70" }, TrainCameras());
		Assert.True(Active("Train/AllCabs/CabSD70"));
		Do("key 1");
		Assert.Equal(new[] { "CameraMain" }, TrainCameras());
		Do("key 2");
		Assert.Equal(new[] { "FrontCamera" }, TrainCameras());
		Do("key 3");
		Assert.Equal(new[] { "StationCamera1" }, TrainCameras());
		Do("key 3");
		Assert.Equal(new[] { "StationCamera2" }, TrainCameras());
		Assert.Equal(600f, Train.CameraSD70.farClipPlane);
		// The view button then walks Inside, Rear, Ground, Front and Outside. The ground camera is
		// not one of the train's cameras, so that list is empty.
		ViewButton("Inside");
		Assert.Equal(new[] { "CameraSD70" }, TrainCameras());
		ViewButton("Rear");
		Assert.Equal(new[] { "CameraRear" }, TrainCameras());
		ViewButton("Ground");
		Assert.True(Active("GroundCamera"));
		Assert.Empty(TrainCameras());
		ViewButton("Front");
		Assert.Equal(new[] { "FrontCamera" }, TrainCameras());
		ViewButton("Outside");
		Assert.Equal(new[] { "CameraMain" }, TrainCameras());
	}

	[Fact]
	public void CameraViews_CoachViewForPassengerSetsAndKidsSkipInsideAndRear()
	{
		Load();
		// 17 presses are the 16 that reach set 25 plus the one that wraps to passenger set 0.
		// After Inside, the button then offers Coach, which activates the Polish coach camera and
		// cab.
		Press("C", 17);
		Assert.Equal(0, Train.CarIndex);
		ViewButton("Inside");
		ViewButton("Coach");
		Assert.Equal(new[] { "CameraCoachPoland" }, TrainCameras());
		Assert.True(Active("Train/AllCabs/CabCoachPoland"));
		Load("KidsScene");
		Do("wait 0.1");
		// The kids scene has no Inside button. Its cycle runs Ground, Front and Outside back to
		// the main camera.
		Assert.Null(Drawn("Button", "Inside"));
		ViewButton("Ground");
		ViewButton("Front");
		ViewButton("Outside");
		Assert.Equal(new[] { "CameraMain" }, TrainCameras());
	}

	[Fact]
	public void CameraViews_SubwayCycleGoesThroughTheStationCamerasToTheCab()
	{
		Load("Subway");
		// The Station 3 button ends the subway cycle on the R142 cab, not on the main camera.
		foreach (string label in new[] { "Train", "Front", "Station 1", "Station 2" }) ViewButton(label);
		Assert.Equal(new[] { "StationCamera3" }, TrainCameras());
		ViewButton("Station 3");
		Assert.Equal(new[] { "CameraR142" }, TrainCameras());
	}

	[Fact]
	public void CabSideViews_ArrowsAndSwipesStepWithoutWrapping()
	{
		Load();
		// A second LeftArrow stays on the left view, so the steps do not wrap.
		Do("key LeftArrow");
		Assert.True(Active("CabViews/CameraLeft") && Active("CabViews/CabLeft"));
		Do("key LeftArrow");
		Assert.True(Active("CabViews/CameraLeft"));
		Do("key RightArrow");
		Assert.True(Active("CabViews/CameraFront") && Active("CabViews/CabFront"));
		// A swipe of -30 px steps right, while a -10 px move does nothing. After the touch ends,
		// +25 px steps back to front, so the swipe threshold lies between 10 and 25 px.
		Do("touch Began 600 300 0 0", "touch Moved 570 305 -30 5");
		Assert.True(Active("CabViews/CameraRight") && !Active("CabViews/CameraFront"));
		Do("touch Began 600 300 0 0", "touch Moved 590 300 -10 0");
		Assert.True(Active("CabViews/CameraRight"));
		Do("touch Ended 590 300 0 0", "touch Began 600 300 0 0", "touch Moved 625 300 25 0");
		Assert.True(Active("CabViews/CameraFront"));
	}

	[Fact]
	public void SubwayPortals_TheCityTunnelSwitchesToTheCabAndBack()
	{
		Load();
		// 40 D presses, key 2 and 3.6 s carry the train into the city tunnel. There the subway
		// flag forces the cab camera and hides the rain, and 5 s later both are restored.
		Press("D", 40);
		Do("key 2", "wait 3.6");
		Assert.True(Train.Subway);
		Assert.Equal(new[] { "CameraSD70" }, TrainCameras());
		Assert.False(Active("SceneManager/Rain"));
		Do("wait 5");
		Assert.False(Train.Subway);
		Assert.Equal(new[] { "CameraMain" }, TrainCameras());
	}

	[Fact]
	public void MouseOrbit_DragsInTheBandTurnAndTheWheelZooms()
	{
		Load();
		Do("wait 0.07");
		Transform camera = Train.CameraMain.transform;
		// The orbit camera starts 15 units short of the scene's start distance on z.
		Assert.Equal(Scene.StartDistance - 15f, camera.position.z, 3);
		// A drag in the middle band turns the yaw to 75. Drags at x 50 or y 700 lie outside the
		// band and leave it unchanged.
		Do("mouse 640 360 1 0");
		Assert.Equal(75f, camera.eulerAngles.y, 2);
		Do("mouse 50 360 1 0", "mouse 640 700 1 0");
		Assert.Equal(75f, camera.eulerAngles.y, 2);
		// A -100 vertical move tips the pitch to its 80 limit, and +100 gives 340, which is -20.
		Do("mouse 640 360 0 -100");
		Assert.Equal(80f, camera.eulerAngles.x, 2);
		Do("mouse 640 360 0 100");
		Assert.Equal(340f, camera.eulerAngles.x, 2);
		// The wheel pulls the camera in to 10 units from the train, and a large opposite turn
		// stops it at 15.
		Do("mouse 640 360 0 0 1");
		Assert.Equal(10f, Vector3.Distance(camera.position, Find("Train").transform.position), 3);
		Do("mouse 640 360 0 0 -9");
		Assert.Equal(15f, Vector3.Distance(camera.position, Find("Train").transform.position), 3);
		// While the train moves, a drag with fire held leaves the yaw at 75.
		Do("key D", "key D", "mouse 640 360 1 0 fire");
		Assert.Equal(75f, camera.eulerAngles.y, 2);
	}

	[Fact]
	public void MouseOrbit_ClampAngleWrapsOneTurnThenClamps()
	{
		// -370 gains one turn to become -10, inside -20..80. 400 loses one to become 40. 800 loses
		// only one to become 440, still above 80, so it clamps to 80.
		Assert.Equal(-10f, BetterMouseOrbit.ClampAngle(-370f, -20f, 80f));
		Assert.Equal(40f, BetterMouseOrbit.ClampAngle(400f, -20f, 80f));
		Assert.Equal(80f, BetterMouseOrbit.ClampAngle(800f, -20f, 80f));
	}

	[Fact]
	public void TouchLook_AMovingTouchInTheBandTurnsTheCabCamera()
	{
		Load();
		// In the cab a touch moving by (15, 30) in the band turns the SD70 camera to local (356,
		// 2, 0). Moves at x 50 or y 700 and a Began phase change nothing. The check compares
		// strings so that float noise does not matter.
		Do("key 1", "touch Moved 640 360 15 30");
		Transform camera = Train.CameraSD70.transform;
		Assert.Equal(new Vector3(356f, 2f, 0f).ToString(), camera.localEulerAngles.ToString());
		Do("touch Moved 50 360 15 30", "touch Moved 640 700 15 30", "touch Began 640 360 15 30");
		Assert.Equal(new Vector3(356f, 2f, 0f).ToString(), camera.localEulerAngles.ToString());
	}

	[Fact]
	public void GroundCamera_KeepsFacingTheTrain()
	{
		Load();
		// Key 1 twice returns to the main camera, so the view button chain reaches Ground. The
		// camera's forward must then match the unit vector to the moving train within 1e-3.
		Do("key 1", "key 1");
		ViewButton("Inside");
		ViewButton("Rear");
		ViewButton("Ground");
		Press("D", 20);
		Do("wait 2");
		Transform camera = Find("GroundCamera").transform;
		Vector3 toTrain = (Find("Train").transform.position - camera.position).normalized;
		Assert.True(Vector3.Distance(camera.forward, toTrain) < 1e-3f);
	}
}
