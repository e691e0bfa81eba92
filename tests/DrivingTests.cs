using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
	[Fact]
	public void Throttle_KeysAndButtonsStepTheWholeTrainAndItMoves()
	{
		Load();
		Do("key D", "key D");
		Assert.Equal(1f, Speed);
		Assert.Equal(1f, Train.TenderController.Speed);
		Assert.All(Train.Carts, car => Assert.Equal(1f, car.Speed));
		Do("wait 2");
		Assert.InRange(Find("Train").transform.position.z, Scene.StartDistance + 1.9f, Scene.StartDistance + 2.2f);
		Click("Slower");
		Do("key A");
		Assert.Equal(0f, Speed);
		Click("Faster");
		Assert.Equal(0.5f, Speed);
	}
}
