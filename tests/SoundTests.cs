/*
 * Checks the horn and bell one-shots, the engine loop clip picked by engine family and speed band,
 * the steam parts' animation speed and the bottom steam, with W switching engines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : Play
{
	static AudioSource Engine { get { return Find("Train").GetComponent<AudioSource>(); } }

	static Animation[] Parts { get { return Train.TrainAnimations.Select(p => p.GetComponent<Animation>()).ToArray(); } }

	/// <summary>
	/// Object.ToString gives the clip's name, so a horn at volume 10 reads HornSound x10.
	/// </summary>
	static string LastShot() { AudioSource.OneShot shot = AudioSource.OneShots.Last(); return shot.clip + " x" + shot.volume; }

	[Fact]
	public void HornAndBell_PlayTheEnginesHornAndTheBell()
	{
		Load();
		Do("key LeftControl");
		Assert.Equal("HornSound x10", LastShot());
		Do("key B");
		Assert.Equal("BellSound x10", LastShot());
		// Drawn texts are quoted, so two quotes in a row match a button with an empty label.
		Click("\"\"");
		Assert.Equal("HornSound x10", LastShot());
		Press("W", 3);
		Do("key RightControl");
		Assert.Equal("SteamHornSound x10", LastShot());
		Do("wait 0.07");
		Click("\"\"");
		Assert.Equal("SteamHornSound x10", LastShot());
	}

	[Fact]
	public void EngineSound_FollowsTheSpeedBandAndSteamPartsFollowTheSpeed()
	{
		Load();
		Do("key D");
		Assert.Equal(("EMD2", true), (Engine.clip.name, Engine.isPlaying));
		Assert.True(Parts.All(p => p.isPlaying));
		// One step gave 0.5 with clip EMD2; thirteen more reach 7 and switch to EMD3.
		Press("D", 13);
		Assert.Equal("EMD3", Engine.clip.name);
		Press("W", 3);
		Assert.Equal(("SteamLow", 0.2f), (Engine.clip.name, Engine.volume));
		Assert.All(Parts.SelectMany(p => p.Cast<AnimationState>()), s => Assert.Equal(5f, s.speed));
		Assert.False(Active("Train/BottomSteam"));
		Do("key A", "key A");
		Assert.True(Active("Train/BottomSteam"));
		Do("key Space", "wait 7");
		Assert.Equal("SteamIdleSound", Engine.clip.name);
		Assert.True(Parts.All(p => !p.isPlaying));
	}

	[Fact]
	public void EngineSound_EachFamilyHasItsBands()
	{
		Load();
		Press("D", 60);
		Assert.Equal("EMD6", Engine.clip.name);
		Press("W", 9);
		Assert.Equal(("SubwayFast", true), (Engine.clip.name, Train.TrainTrundleSound.isPlaying));
		Press("W", 7);
		Assert.Equal("SteamVeryFast", Engine.clip.name);
		Press("W", 6);
		// Twenty-two W presses select engine 31, whose parts animate at 15 at speed 30.
		Assert.Equal(31, Train.SelectedEngine);
		Assert.All(Parts.SelectMany(p => p.Cast<AnimationState>()), s => Assert.Equal(15f, s.speed));
		Press("A", 60);
		Do("key W");
		// Back at 0, one more W gives the EMD1 clip at volume 0.3 with no trundle.
		Assert.Equal(("EMD1", 0.3f), (Engine.clip.name, Engine.volume));
		Assert.False(Train.TrainTrundleSound.isPlaying);
	}
}
