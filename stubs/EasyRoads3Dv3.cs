// Stand-in for the road asset's namespace: TrainInfo imports it and uses nothing from it.
namespace EasyRoads3Dv3
{
}
