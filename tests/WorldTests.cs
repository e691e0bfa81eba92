/*
 * Checks scene-wide behaviour: performance levels, the day, night and rain cycle with its saved
 * prefs, the randomly timed signal, distance culling of trees, child mesh combining, localized
 * text, the FPS readout and the key bindings box. Tests pass prefs through Load or set
 * systemMemorySize to 512, wait a couple of frames, then read Unity render, quality and terrain
 * settings or object activity. Shed builds a tiny hierarchy at run time so combining can be
 * checked apart from the scene's houses.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	/// <summary>
	/// Looked up on every access, so it always finds the current scene's manager after each Load.
	/// </summary>
	static SceneManager Manager { get { return Find("SceneManager").GetComponent<SceneManager>(); } }

	[Fact]
	public void Performance_LevelSetsTheMainCameraTerrainAndQuality()
	{
		Load("City", "PerformanceLevel Low");
		Do("wait 0.07");
		Camera main = Train.CameraMain;
		// Low gives a vertex-lit main camera, far clip 200, basemap distance 0 and quality 1, and
		// the manager also reports 200.
		Assert.Equal((RenderingPath.VertexLit, 200f, 0f, 1), (main.renderingPath, main.farClipPlane, Terrain.activeTerrain.basemapDistance, QualitySettings.GetQualityLevel()));
		Assert.Equal(200, Manager.GetFarClipPlane());
		Load("City", "PerformanceLevel Very Low");
		Do("wait 0.07");
		// Very Low gives far clip 140 and quality 0, compared through Tolerance.
		Assert.Equal((140f, 0), (Train.CameraMain.farClipPlane, QualitySettings.GetQualityLevel()), new Tolerance());
		Load("Desert", "PerformanceLevel Medium");
		Do("wait 0.07");
		// Medium in Desert gives forward rendering, basemap 250, quality 2 and a far clip of 430
		// from the manager.
		Assert.Equal((RenderingPath.Forward, 250f, 2, 430), (Train.CameraMain.renderingPath, Terrain.activeTerrain.basemapDistance, QualitySettings.GetQualityLevel(), Manager.GetFarClipPlane()));
		Load("KidsScene", "PerformanceLevel High");
		Do("wait 0.07");
		// High in the kids scene gives 430 for both the clip and the basemap, no fog and quality
		// 3.
		Assert.Equal((430f, 430f, false, 3), (Train.CameraMain.farClipPlane, Terrain.activeTerrain.basemapDistance, RenderSettings.fog, QualitySettings.GetQualityLevel()));
		// An empty level in Subway gives the night skybox and far clip 0.
		Load("Subway", "PerformanceLevel");
		Do("wait 0.07");
		Assert.Equal(Manager.nightMaterial, RenderSettings.skybox);
		Assert.Equal(0, Manager.GetFarClipPlane());
	}

	/// <summary>
	/// Treats two (far clip, quality) pairs as equal when the floats differ by under 1e-3 and the
	/// ints match. Hashing uses only the int, so equal pairs always hash alike.
	/// </summary>
	class Tolerance : System.Collections.Generic.IEqualityComparer<(float, int)>
	{
		public bool Equals((float, int) a, (float, int) b) { return System.Math.Abs(a.Item1 - b.Item1) < 1e-3f && a.Item2 == b.Item2; }
		public int GetHashCode((float, int) a) { return a.Item2; }
	}

	[Fact]
	public void DayButton_CyclesDayRainNightNightRain()
	{
		Load();
		Do("wait 0.07");
		// One button steps through four states: day with rain, night, night with rain, then day
		// with no rain saved as False for both prefs.
		Click("Day");
		Assert.Equal((true, "dayMaterial"), (Active("SceneManager/Rain"), RenderSettings.skybox.name));
		Do("wait 0.07");
		Click("Rain");
		Assert.Equal((false, "nightMaterial"), (Active("SceneManager/Rain"), RenderSettings.skybox.name));
		// Night brings the train light, every spot light, the night water and a grey ambient
		// light.
		Assert.True(Active("SceneManager/TrainLight") && Manager.SpotLights.All(l => l.enabled) && Active("SceneManager/NightTimeWater1"));
		Assert.Equal(Color.grey, RenderSettings.ambientLight);
		Do("wait 0.07");
		Click("Night");
		Assert.Equal((true, "nightMaterial"), (Active("SceneManager/Rain"), RenderSettings.skybox.name));
		Do("wait 0.07");
		Click("Rain");
		Assert.Equal((false, "dayMaterial", "False", "False"), (Active("SceneManager/Rain"), RenderSettings.skybox.name, PlayerPrefs.GetString("Night"), PlayerPrefs.GetString("Rain")));
		Do("wait 0.07");
		Assert.NotNull(Drawn("Button", "Day"));
	}

	[Fact]
	public void DayNight_KeysLightsSavedStateAndMain()
	{
		Load();
		// N switches to night and saves True. LeftAlt turns off the train light, and the Lights
		// button turns on the second light.
		Do("key N");
		Assert.Equal((Manager.nightMaterial, "True"), (RenderSettings.skybox, PlayerPrefs.GetString("Night")));
		Do("key LeftAlt");
		Assert.False(Active("SceneManager/TrainLight"));
		Click("Lights");
		Assert.True(Active("SceneManager/TrainLight2"));
		// A Rain pref set directly takes effect on the next frame.
		PlayerPrefs.SetString("Rain", "True");
		Do("wait 0.07");
		Assert.True(Active("SceneManager/Rain"));
		// Main resets the sky to day, and N then toggles night each press.
		Manager.Main();
		Assert.Equal(Manager.dayMaterial, RenderSettings.skybox);
		Do("key N");
		Assert.Equal(Manager.nightMaterial, RenderSettings.skybox);
		Do("key N");
		Assert.Equal(Manager.dayMaterial, RenderSettings.skybox);
		// Night and rain saved in one scene come back when the next one is enabled.
		Do("key N", "scene City");
		Assert.Equal((Manager.nightMaterial, true), (RenderSettings.skybox, Active("SceneManager/Rain")));
	}

	[Fact]
	public void Signal_SwapsRedAndGreenAfterRandomWaits()
	{
		Load();
		Do("wait 0.07");
		// It starts red. Over 40 one-second steps exactly one lamp is lit and waitTime stays
		// within 10..19, so there are 2 to 4 swaps, since 40/19 is about 2.1 and 40/10 is 4.
		SignalSwitcher signal = Find("Signal").GetComponent<SignalSwitcher>();
		bool green = Active("Signal/SignalGreen");
		Assert.True(!green && Active("Signal/SignalRed"));
		int swaps = 0;
		for (int second = 0; second < 40; second++)
		{
			Do("wait 1");
			Assert.InRange(signal.waitTime, 10, 19);
			Assert.NotEqual(Active("Signal/SignalGreen"), Active("Signal/SignalRed"));
			if (Active("Signal/SignalGreen") != green) swaps++;
			green = Active("Signal/SignalGreen");
		}
		Assert.InRange(swaps, 2, 4);
	}

	[Fact]
	public void DistanceCull_TogglesTreesByTheirDistanceFromTheTrain()
	{
		Load();
		Do("wait 0.07");
		// At the start Tree0 and Tree2 are active and Tree1 is not. After driving the train, Tree1
		// is on and Tree2 is off.
		Assert.Equal(new[] { true, false, true }, new[] { "Trees/Tree0", "Trees/Tree1", "Trees/Tree2" }.Select(Active));
		Press("D", 40);
		Do("wait 6.5");
		Assert.Equal(new[] { true, true, false }, new[] { "Trees/Tree0", "Trees/Tree1", "Trees/Tree2" }.Select(Active));
		// With memory set to 512, Tree1 is active from the start.
		SystemInfo.systemMemorySize = 512;
		Load();
		Do("wait 0.07");
		Assert.True(Active("Trees/Tree1"));
	}

	static GameObject Shed(bool isStatic)
	{
		// One child named Wall sits at x 2 with a single-triangle mesh and a Planks material, then
		// CombineChildren is added. isStatic selects the low-memory case.
		GameObject shed = new GameObject("Shed") { isStatic = isStatic };
		GameObject part = new GameObject("Wall");
		part.transform.parent = shed.transform;
		part.transform.position = new Vector3(2, 0, 0);
		part.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.forward }, triangles = new[] { 0, 1, 2 } };
		part.AddComponent<MeshRenderer>().material = new Material { name = "Planks" };
		shed.AddComponent<CombineChildren>();
		return shed;
	}

	[Fact]
	public void CombineChildren_MergesTheHousesOneMeshAMaterial()
	{
		Load();
		Do("wait 0.07");
		// The houses combine into one Combined mesh per material, sorted so that Roof precedes
		// Walls.
		Transform[] combined = Find("Houses").transform.Cast<Transform>().Where(t => t.name == "Combined mesh")
			.OrderBy(t => t.gameObject.renderer.material.name).ToArray();
		Assert.Equal(new[] { "Roof", "Walls" }, combined.Select(c => c.gameObject.renderer.material.name));
		Mesh walls = combined[1].GetComponent<MeshFilter>().mesh;
		// Vertices are appended source by source, so a later source's triangle indices are offset,
		// here to 4, 5 and 6. The original House0 renderer ends up disabled.
		Assert.Equal(new[] { 0, 1, 2, 4, 5, 6 }, walls.triangles);
		Assert.Equal(new Vector3(14, 3, 0).ToString(), walls.vertices[6].ToString());
		Assert.False(Find("Houses/House0").renderer.enabled);
	}

	[Fact]
	public void CombineChildren_OneMaterialGoesOnTheObjectAndLowMemoryCombinesOnlyStatic()
	{
		Load();
		GameObject shed = Shed(false);
		Do("wait 0.07");
		// With one material the mesh goes on the shed itself. Vector3.up moves to (2, 1, 0) by the
		// Wall's offset.
		Assert.Equal("Planks", shed.renderer.material.name);
		Assert.Equal(new Vector3(2, 1, 0).ToString(), shed.GetComponent<MeshFilter>().mesh.vertices[1].ToString());
		// With memory set to 512, only the static shed gets a combined MeshFilter.
		SystemInfo.systemMemorySize = 512;
		GameObject moving = Shed(false), fixedShed = Shed(true);
		Do("wait 0.07");
		Assert.Null(moving.GetComponent<MeshFilter>());
		Assert.NotNull(fixedShed.GetComponent<MeshFilter>());
	}

	[Fact]
	public void LocalizedText_ShowsItsKeysText()
	{
		Load();
		Do("wait 0.07");
		// The Title object's GUIText shows Menu for its key.
		Assert.Equal("Menu", Find("Title").guiText.text);
	}

	[Fact]
	public void FramesPerSecond_ShowsTheAverageRateAndNeedsAGUIText()
	{
		Load();
		// After 0.6 s the readout shows an average of 30 with two decimals.
		Do("wait 0.6");
		Assert.Equal("30.00", Find("FPS").guiText.text);
		// A FramesPerSecond on an object with no GUIText disables itself.
		FramesPerSecond bare = new GameObject("Bare").AddComponent<FramesPerSecond>();
		Do("wait 0.07");
		Assert.False(bare.enabled);
	}

	[Fact]
	public void KeyBindings_ShowInstructionsDrawsTheListWithClose()
	{
		Load();
		Do("wait 0.07");
		// The Key Bindings box lists D as the throttle increase and has a Close button.
		Train.ShowInstructions();
		Assert.Contains("Throttle Inc+: D", Drawn("Box", "Key Bindings").text);
		Assert.NotNull(Drawn("Button", "Close"));
	}
}
