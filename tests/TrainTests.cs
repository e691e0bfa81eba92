/*
 * Exercises engine and car-set cycling, the opposite train, station stops and the name, speed and
 * fact-sheet display. Each test scripts key presses, clicks and waits against a freshly loaded
 * scene, then checks which child objects are active and what is drawn. Because every test begins
 * with Load, values such as the selected engine, car index and score are only compared within one
 * test. Some tests load the kids or subway scene partway through to show that those scenes keep
 * cycles of their own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrainTests : Play
{
	/// <summary>
	/// Lists the direct children of the named object whose own activeSelf is true, in hierarchy
	/// order. A child hidden only by an inactive ancestor still counts, so these checks test each
	/// toggle and not the visibility in the scene.
	/// </summary>
	static string[] Shown(string parent) { return Find(parent).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray(); }

	[Fact]
	public void ChangeEngine_ShowsTheNextEngineWithItsTenderAndCars()
	{
		Load();
		Do("key W");
		// From the default start one W press gives engine 10, the only Engine child left active,
		// with freight cars on Car1.
		Assert.Equal(10, Train.SelectedEngine);
		Assert.Equal(new[] { "Engine10" }, Shown("Train").Where(n => n.StartsWith("Engine")));
		Assert.Equal(new[] { "FreightCars1" }, Shown("Car1"));
		// Two more key presses take the selection from 10 to 12, which brings the green tender and
		// green wagons.
		Do("key S", "key UpArrow");
		Assert.Equal(12, Train.SelectedEngine);
		Assert.Equal(new[] { "TenderGreen" }, Shown("Tender"));
		Assert.Equal(new[] { "WagonGreen1" }, Shown("Car1"));
		// Clicking the Engine button and then pressing DownArrow ends on 14, an engine that shows
		// no tender child at all.
		Click("Engine");
		Do("key DownArrow");
		Assert.Equal(14, Train.SelectedEngine);
		Assert.Empty(Shown("Tender"));
	}

	[Fact]
	public void ChangeEngine_SkipsTheKidsEnginesAndTheFirstWrapScoresOnce()
	{
		Load();
		// From the start, 22 presses reach engine 31 with the Northern tender, and one more jumps
		// straight to 38, past the 32 to 37 range that the kids scene cycles through.
		Press("W", 22);
		Assert.Equal(31, Train.SelectedEngine);
		Assert.Equal(new[] { "TenderNorthern" }, Shown("Tender"));
		Do("key W");
		Assert.Equal(38, Train.SelectedEngine);
		// Score is read just before the wrap from 38 to 0 and rises by exactly 1. A further 33
		// presses make a full lap back to 0 and add nothing.
		float before = TrainController.Score;
		Do("key W");
		Assert.Equal(0, Train.SelectedEngine);
		Assert.Equal(before + 1f, TrainController.Score);
		Press("W", 33);
		Assert.Equal(0, Train.SelectedEngine);
		Assert.Equal(before + 1f, TrainController.Score);
	}

	[Fact]
	public void ChangeEngine_KidsAndSubwayScenesHaveTheirOwnCycles()
	{
		Load("KidsScene");
		// The wait lets the kids scene select 32. Five presses reach 37 and the next wraps back to
		// 32.
		Do("wait 0.1");
		Assert.Equal(32, Train.SelectedEngine);
		Press("W", 5);
		Assert.Equal(37, Train.SelectedEngine);
		Do("key W");
		Assert.Equal(32, Train.SelectedEngine);
		Load("Subway");
		Do("wait 0.1");
		// Subway starts on 13 with its R142 cab. W steps to 19 and then 20, each with a matching
		// camera, and the Engine button wraps 20 back to 13.
		Assert.Equal(13, Train.SelectedEngine);
		Assert.Equal(new[] { "CameraR142" }, TrainCameras());
		Assert.True(Active("Train/AllCabs/CabR142"));
		Do("key W");
		Assert.Equal((19, "Camera1973TubeStock"), (Train.SelectedEngine, TrainCameras().Single()));
		Do("key W");
		Assert.Equal((20, "CameraPathPA5"), (Train.SelectedEngine, TrainCameras().Single()));
		Click("Engine");
		Assert.Equal((13, "CameraR142"), (Train.SelectedEngine, TrainCameras().Single()));
	}

	[Fact]
	public void ChangeCars_ShowsOnlyTheNextSet()
	{
		Load();
		// One C press gives set 10. Each cart then shows only CPRailBoxCars plus the last
		// character of its own name, for example CPRailBoxCars1 on Car1.
		Do("key C");
		Assert.Equal(10, Train.CarIndex);
		Assert.All(Train.CartTransforms, car => Assert.Equal(new[] { "CPRailBoxCars" + car.name.Last() }, Shown(car.name)));
		Click("Cars");
		Assert.Equal(new[] { "PathPA51" }, Shown("Car1"));
	}

	[Fact]
	public void ChangeCars_WrapsPastTheLastSetScoringOnceAndSet26NeedsEngine38()
	{
		Load();
		// 16 presses reach set 25 and the next wraps to 0, the Russian blue coaches, adding 1 to
		// the score. 27 more presses add no further point.
		Press("C", 16);
		Assert.Equal(25, Train.CarIndex);
		Do("key C");
		Assert.Equal(0, Train.CarIndex);
		Assert.Equal(new[] { "RussianCoachesBlue1" }, Shown("Car1"));
		Assert.Equal(1f, TrainController.Score);
		Press("C", 27);
		Assert.Equal(1f, TrainController.Score);
		// After 23 engine presses the pair reads engine 38 with set 26, and Car1 shows the
		// RegioPanther cars.
		Press("W", 23);
		Assert.Equal((38, 26), (Train.SelectedEngine, Train.CarIndex));
		Assert.Equal(new[] { "RegioPanther1" }, Shown("Car1"));
		Load("KidsScene");
		// In the kids scene C steps the index downward, 25 and then 24.
		Do("wait 0.1", "key C");
		Assert.Equal(25, Train.CarIndex);
		Do("key C");
		Assert.Equal(24, Train.CarIndex);
	}

	[Fact]
	public void OppositeTrain_ShownOnlyByPrefAndFollowsEngineChanges()
	{
		Load();
		Do("wait 0.1");
		Assert.False(Active("OppositeTrain"));
		Assert.False(Active("OppositeCar1"));
		// Only with the OppositeTrain pref set do the opposite train and its cars appear. Its own
		// controller follows the player's W press to engine 10.
		Load("City", "OppositeTrain True");
		Do("wait 0.1");
		Assert.True(Active("OppositeCar1"));
		TrainController opposite = Find("OppositeTrain").GetComponent<TrainController>();
		Assert.True(opposite.gameObject.activeInHierarchy);
		Do("key W");
		Assert.Equal(10, opposite.SelectedEngine);
		Assert.True(Active("OppositeTrain/Engine10"));
	}

	[Fact]
	public void StationStop_OnlyWhenStoppedNearAStationWithoutFreight()
	{
		Load();
		Do("wait 0.1");
		// Freshly loaded it refuses, and it still refuses on set 10, the box-car freight. Only the
		// following set allows a passenger.
		Assert.False(Train.SpawnPassenger());
		Do("key C");
		Assert.False(Train.SpawnPassenger());
		Do("key C");
		Assert.True(Train.SpawnPassenger());
		// Five D presses give speed 2, and moving trains refuse.
		Press("D", 5);
		Assert.Equal(2, Train.GetSpeed());
		Assert.False(Train.SpawnPassenger());
		// After running on, braking with Space and waiting, speed is 0 but the stop still refuses.
		Do("wait 10", "key Space", "wait 3");
		Assert.Equal(0, Train.GetSpeed());
		Assert.False(Train.SpawnPassenger());
	}

	[Fact]
	public void TrainInfo_ShowsNameAndSpeedAndTheFactSheet()
	{
		Load("City", "Metric True");
		Do("key D", "key D");
		Assert.NotNull(Drawn("Button", "EMD SD70M Speed 6 kph"));
		Do("key I");
		Assert.StartsWith("\"EMD SD70M\n\nBuilder", Drawn("Box", "").text);
		Click("Close");
		Do("wait 0.1");
		// Closing needs a frame before the box disappears. Clicking the name button reopens the
		// fact sheet.
		Assert.Null(Drawn("Box", ""));
		Click("EMD SD70M");
		Do("wait 0.1");
		Assert.NotNull(Drawn("Box", "EMD SD70M"));
	}

	[Fact]
	public void TrainInfo_MilesStoppedAndNarrowLabels()
	{
		Load("City", "Metric False");
		Do("wait 0.1");
		// In miles the label reads 0 mph while stopped and 7 mph after four D presses.
		Assert.NotNull(Drawn("Button", "EMD SD70M Speed 0 mph"));
		Do("key D", "key D", "key D", "key D");
		Assert.NotNull(Drawn("Button", "EMD SD70M Speed 7 mph"));
		// On a 480-wide screen the button shrinks to the speed alone. In the kids scene the fact
		// sheet is titled Kids Train.
		Do("screen 480 720", "wait 0.1");
		Assert.Equal("\"7 mph\"", Drawn("Button", "mph").text);
		Load("KidsScene");
		Do("key I");
		Assert.NotNull(Drawn("Box", "Kids Train"));
	}
}
