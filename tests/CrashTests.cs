/*
 * Drives the City train into the corner at crash speed and checks the crash label, the stopped and
 * thrown train, the crash sounds and the restart at 10, then that a pref turns crashes off and
 * that a first car turned 7 degrees crashes the Metro train but not the City one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CrashTests : Play
{
	[Fact]
	public void Crash_TakingTheCornerAt30ThrowsTheTrainOffThenItMovesOn()
	{
		Load();
		// Sixty throttle steps of 0.5 give speed 30.
		Press("D", 60);
		Do("wait 7.5");
		Assert.NotNull(Drawn("Label", "The train has crashed!"));
		Assert.Equal(0f, Speed);
		Assert.False(Train.SplineCurvy.enabled || Train.Carts.Any(c => c.enabled));
		Assert.Equal(Vector3.back * 400f, Find("Car1").GetComponent<Rigidbody>().force);
		Assert.NotNull(Find("Train/Engine9").GetComponent<BoxCollider>());
		Do("wait 5");
		Assert.Equal(new[] { "AudioCrash", "AudioCrash2", "AudioCrash" }, AudioSource.OneShots.Skip(AudioSource.OneShots.Count - 3).Select(s => s.clip.name));
		Assert.Null(Find("Train").GetComponent<Rigidbody>());
		Assert.Null(Find("Car1").GetComponent<Rigidbody>());
		Assert.Equal(10f, Speed);
		Assert.True(Train.Carts.All(c => c.enabled && c.Speed > 9f));
	}

	[Fact]
	public void Crash_OffByPrefAndAtAGentlerAngleInMetro()
	{
		Load("City", "CrashesEnabled False");
		Press("D", 60);
		Do("wait 7.5");
		Assert.Equal(30f, Speed);
		foreach (string scene in new[] { "City", "Metro" })
		{
			Load(scene, "CrashesEnabled True");
			// The first car stands turned 7 degrees from the engine, off its track.
			Train.Carts[0].enabled = false;
			Find("Car1").transform.rotation = Quaternion.Euler(0, 7, 0);
			Press("D", 60);
			// A speed of 0 stands for a crash, expected only in Metro.
			Assert.Equal(scene == "Metro", Train.SplineCurvy.Speed == 0f);
		}
	}
}
