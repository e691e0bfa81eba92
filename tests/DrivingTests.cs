/*
 * Drives the City train by keys, taps and waits and checks the throttle steps and limits, the
 * brake sound and its ramp to zero, the slider control, the spacing of the cars and the saving of
 * the score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
	/// <summary>
	/// Straight-line distance between the two world positions.
	/// </summary>
	static float Gap(Transform a, Transform b) { return Vector3.Distance(a.position, b.position); }

	[Fact]
	public void Throttle_KeysAndButtonsStepTheWholeTrainAndItMoves()
	{
		Load();
		// Each key step is 0.5, so two give 1, set on the engine, the tender and every car alike.
		Do("key D", "key D");
		Assert.Equal(1f, Speed);
		Assert.Equal(1f, Train.TenderController.Speed);
		Assert.All(Train.Carts, car => Assert.Equal(1f, car.Speed));
		Do("wait 2");
		// At speed 1 for 2 seconds the train should have moved about 2 past its start.
		Assert.InRange(Find("Train").transform.position.z, Scene.StartDistance + 1.9f, Scene.StartDistance + 2.2f);
		// Slower and A each take off 0.5, so 1 falls to 0, and Faster gives 0.5 back.
		Click("Slower");
		Do("key A");
		Assert.Equal(0f, Speed);
		Click("Faster");
		Assert.Equal(0.5f, Speed);
	}

	[Fact]
	public void Throttle_StopsPastTheTopSpeedEitherWay()
	{
		Load();
		// Seventy steps would make 35, but the throttle stops at 33.5; the 140 reverse steps would
		// reach -36.5 and stop at -33.5.
		Press("D", 70);
		Assert.Equal(33.5f, Speed);
		Press("A", 140);
		Assert.Equal(-33.5f, Speed);
	}

	[Fact]
	public void Brake_PlaysTheBrakeAndStepsDownToAStop()
	{
		Load();
		Press("D", 4);
		Do("key Space");
		AudioSource.OneShot brake = AudioSource.OneShots.Last();
		Assert.Equal(("audioBreak", "SubwayBreak", 4f), (brake.source.name, brake.clip.name, brake.volume));
		// Four steps gave 2; the speed drops by 0.5 to 1.5 within 0.45 seconds and reaches 0 by
		// 1.75.
		Do("wait 0.45");
		Assert.Equal(1.5f, Speed);
		Do("wait 1.3");
		Assert.Equal(0f, Speed);
		// Braking again at 0, or throttle presses followed by Brakes Off, leave the train stopped.
		Do("key Space", "wait 1");
		Assert.Equal(0f, Speed);
		Press("D", 2);
		Click("Brakes Off");
		Do("wait 1");
		Assert.Equal(0f, Speed);
	}

	[Fact]
	public void Brake_FromReverseStepsUpToAStop()
	{
		Load();
		Press("A", 4);
		Do("key Space");
		Assert.Equal(4f, AudioSource.OneShots.Last().volume);
		Do("wait 1.7");
		Assert.Equal(0f, Speed);
	}

	[Fact]
	public void Slider_ReplacesTheButtonsAndDrivesTowardItsTarget()
	{
		Load("City", "Slider True");
		Do("wait 0.1");
		// With the slider on no Faster button is drawn; left alone the speed rises to 10, and its
		// brake sound plays at 20 instead of the buttons' 4.
		Assert.Null(Drawn("Button", "Faster"));
		Assert.Equal("SliderGreen", Train.CustomSkin.verticalSliderThumb.normal.background.name);
		Do("wait 12");
		Assert.Equal(10f, Speed);
		Click("BreakGray");
		Assert.Equal(20f, AudioSource.OneShots.Last().volume);
		Do("wait 14");
		Assert.Equal(0f, Speed);
		Assert.Equal("SliderBlue", Train.CustomSkin.verticalSliderThumb.normal.background.name);
		Click("BreakGray");
		Do("wait 12");
		Assert.Equal(10f, Speed);
	}

	[Fact]
	public void Slider_TapSetsTheTargetAndNearZeroMeansStop()
	{
		Load("City", "Slider True");
		Rect slider = GUIHelper.screenRect(.02f, .2f, .06f, .4f);
		// The value at a height: 33 at the top, -33 at the bottom.
		System.Func<float, string> tapAt = value => string.Format(System.Globalization.CultureInfo.InvariantCulture,
			"click {0} {1}", slider.x + 5, slider.y + slider.height * (33 - value) / 66);
		// A tap for 1.5 lands 31.5/66 of the way down the slider and, being near zero, stops the
		// train.
		Do(tapAt(1.5f), "wait 1");
		Assert.Equal(0f, Speed);
		Do(tapAt(-4f), "wait 6");
		Assert.Equal(-4f, Speed);
		Assert.Equal("SliderRed", Train.CustomSkin.verticalSliderThumb.normal.background.name);
	}

	[Fact]
	public void CarSpacing_KeepsTheGapsWhileDriving()
	{
		Load();
		Press("D", 20);
		Do("wait 3");
		Transform[] cars = Train.CartTransforms;
		Assert.InRange(Gap(Find("Train").transform, cars[0]), 8.5f, 8.8f);
		for (int i = 1; i < cars.Length; i++) Assert.InRange(Gap(cars[i - 1], cars[i]), 7.4f, 7.7f);
	}

	[Fact]
	public void CarSpacing_FollowerCatchesUpOrFallsBackByASmallStep()
	{
		Load();
		Press("D", 2);
		SplineWalkerDistance first = Train.Carts[0];
		// The walker moves the car in its own Update, after the spacer has run, so the spacer
		// sees a shift one frame later.
		System.Func<float, float> stepAfter = shift =>
		{
			first.Distance += shift;
			Do("wait 0.03");
			first.Speed = Speed;
			Do("wait 0.03");
			return first.Speed - Speed;
		};
		// Pulling the car back by 1 makes the spacer add 0.01, pushing it 1 ahead takes 0.01 off,
		// and putting it back in place leaves the speeds equal.
		Assert.Equal(0.01f, stepAfter(-1f), 4);
		Assert.Equal(-0.01f, stepAfter(2f), 4);
		Assert.Equal(0f, stepAfter(-1f), 4);
		// Behind engine 12's tender the first car keeps 3.7-4.1 from the tender.
		Do("key W", "key W", "key W");
		// The shift leaves the car 2 behind the tender, closer than 3.7, so it falls back.
		Assert.Equal(-0.01f, stepAfter(Train.TenderController.Distance - 2f - first.Distance), 4);
	}

	[Fact]
	public void Score_GrowsWithDrivingAndIsSavedOnTheWayToTheMenu()
	{
		Load("City", "Score 5");
		Do("wait 0.1");
		Assert.Equal("\"Score: 5\"", Drawn("TextArea", "Score").text);
		Press("D", 20);
		Do("wait 3");
		// Driving at 10 for 3 seconds adds between 0.05 and 0.06 to the score of 5.
		Assert.InRange(TrainController.Score, 5.05f, 5.06f);
		Do("key M");
		Assert.Equal(5, PlayerPrefs.GetInt("Score"));
		Assert.Equal(0, Application.requestedLevel);
		Assert.Contains("Level 0", Output.ToString());
	}

	[Fact]
	public void Score_EscapeAndTheStandAloneMenuButtonSaveIt()
	{
		Load("City", "Score 7");
		Do("key Escape");
		Assert.Equal(0, Application.requestedLevel);
		Assert.False(Host.SceneRunning);
		Load("City");
		Do("wait 0.1");
		TrainController.Score = 9.8f;
		GUI.click = new Vector2(Screen.width - 10, 25);
		// A click set at the top right before calling the stand-alone GUI directly presses its
		// Menu button, which saves 9.8 as the whole number 9.
		Train.StandAloneGUI();
		Assert.Equal(9, PlayerPrefs.GetInt("Score"));
		Assert.Equal("\"Menu\"", Drawn("Button", "Menu").text);
		GUISkin board = Find("ScoreBoard").GetComponent<GoogleLeaderBoards>().ShareGUISkin;
		Assert.Equal((30, 40), (board.button.fontSize, board.textArea.fontSize));
		Do("screen 600 400", "wait 0.07");
		Assert.Equal((14, 18), (board.button.fontSize, board.textArea.fontSize));
	}
}
