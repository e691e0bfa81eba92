/*
 * Builds the same scene for every level name, between Runtime.BeginLoad and Runtime.EndLoad: two
 * looped tracks with a train on each, then the scene manager, cameras, signal, cab views, trees,
 * houses, GUI texts and a scoreboard. BuildTrain creates each train's objects and wires most
 * TrainController fields by reflection over their names and types. Fill then gives each
 * still-empty engine-object field a new child named after it, so hand-set fields must come first.
 * The player train is built first because the opposite train copies its markers.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the one scene that every level name loads, as the engine would load it from a saved
/// scene: the objects, the components and their wired fields, then Awake and OnEnable.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Thirty-nine names, one per Engine0 to Engine38 model that BuildTrain makes; each train gets
	/// its own copy.
	/// </summary>
	public static readonly string[] EngineNames =
	{
		"GE 70-ton Switcher", "GE C36-7i", "Bavarian S 2/6", "Skoda CHS4", "Lyudinovo TGM3", "EMD SD40-1",
		"Prussian T 18", "TEP70", "VL65", "EMD SD70M", "GE Dash 9", "EMD GP38", "Flying Scotsman", "R142",
		"TE7", "EMD GP30", "Amtrak P42", "NYC Hudson", "390 Pendolino", "1973 Tube Stock", "PATH PA-5",
		"ALCO S-3", "EMD SD7", "GE ES44DC", "EMD F9", "Mallard", "ALCO C420", "TGV Duplex",
		"UP Challenger", "NYC 0-6-0", "SPC 4-6-0", "4-8-4 Northern", "Kids Train 1", "Kids Train 2",
		"Kids Train 3", "Kids Train 4", "Kids Train 5", "Kids Train 6", "Regio Panther"
	};

	/// <summary>Where the engine stands along its track when the scene starts.</summary>
	public const float StartDistance = 60f;

	/// <summary>
	/// Transform array fields that BuildTrain sets itself, kept out of the per-car model loop.
	/// </summary>
	static readonly string[] trainParts = { "Engines", "StationTriggers", "CartTransforms" };

	public static void Build(string level)
	{
		Runtime.BeginLoad(level);
		// Each track is a closed rectangle of 300 + 100 + 300 + 100 = 800 units. The opposite one
		// runs 10 units aside in the other direction, so at StartDistance 60 the player train
		// stands at (0, 0, 60) heading +z and the opposite train at (-10, 0, 240) heading -z.
		Transform track = Track("Track", new Vector3(0, 0, 0), new Vector3(0, 0, 300), new Vector3(100, 0, 300), new Vector3(100, 0, 0));
		Transform oppositeTrack = Track("OppositeTrack", new Vector3(-10, 0, 300), new Vector3(-10, 0, 0), new Vector3(-110, 0, 0), new Vector3(-110, 0, 300));

		GameObject manager = new GameObject("SceneManager");
		Transform rain = Child(manager, "Rain").transform;
		// The player train starts with walker speed 0; the opposite train runs at 10 units a
		// second and takes the player train as leader.
		TrainController train = BuildTrain("", track, 0f, null, rain);
		BuildTrain("Opposite", oppositeTrack, 10f, train, rain);

		SceneManager sceneManager = manager.AddComponent<SceneManager>();
		sceneManager.Rain = rain;
		Fill(sceneManager);
		RenderSettings.skybox = sceneManager.dayMaterial;
		RenderSettings.fog = true;
		new GameObject("Terrain").AddComponent<Terrain>();

		// Fill(train) made CameraMain under the engine object, because the cab loop leaves that
		// field out.
		GameObject mainCamera = train.CameraMain.gameObject;
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<BetterMouseOrbit>().target = train.transform;
		GameObject groundCamera = train.GroundCamera.gameObject;
		// Detached so it stays at (20, 1, 100) beside the track while the train moves.
		groundCamera.transform.parent = null;
		groundCamera.transform.position = new Vector3(20, 1, 100);
		groundCamera.AddComponent<GroundCamera>().target = train.transform;
		train.CameraSD70.gameObject.AddComponent<TouchLook>();

		SignalSwitcher signal = new GameObject("Signal").AddComponent<SignalSwitcher>();
		Fill(signal);
		signal.SignalGreen.gameObject.SetActive(false);

		SwipeHandler cabViews = new GameObject("CabViews").AddComponent<SwipeHandler>();
		Fill(cabViews);
		foreach (Component part in new Component[] { cabViews.CameraLeft, cabViews.CameraRight, cabViews.CabLeft, cabViews.CabRight, cabViews.CabFront })
			part.gameObject.SetActive(false);

		DistanceCull trees = new GameObject("Trees").AddComponent<DistanceCull>();
		trees.Player = train.transform;
		int n = 0;
		foreach (Vector3 at in new[] { new Vector3(6, 0, 60), new Vector3(6, 0, 290), new Vector3(94, 0, 10) })
			Child(trees.gameObject, "Tree" + n++).transform.position = at;

		GameObject houses = new GameObject("Houses");
		houses.transform.position = new Vector3(30, 0, 30);
		// Both houses share these two materials, one per sub-mesh: each mesh is a 4 by 3 quad
		// whose two triangles sit in sub-meshes 0 and 1, giving CombineChildren two parts per
		// house.
		Material[] materials = { new Material { name = "Walls" }, new Material { name = "Roof" } };
		for (int i = 0; i < 2; i++)
		{
			GameObject house = Child(houses, "House" + i);
			house.transform.localPosition = new Vector3(10 * i, 0, 0);
			Mesh mesh = new Mesh { name = "House", vertices = new[] { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 3, 0), new Vector3(0, 3, 0) } };
			mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
			mesh.SetTriangles(new[] { 0, 2, 3 }, 1);
			house.AddComponent<MeshFilter>().sharedMesh = mesh;
			house.AddComponent<MeshRenderer>().sharedMaterials = materials;
		}
		houses.AddComponent<CombineChildren>();

		GameObject fps = new GameObject("FPS");
		fps.AddComponent<GUIText>();
		fps.AddComponent<FramesPerSecond>();
		GameObject title = new GameObject("Title");
		title.AddComponent<GUIText>();
		title.AddComponent<LocalizedGUIText>().localizedKey = "MobileGUI.Menu";
		Fill(new GameObject("ScoreBoard").AddComponent<GoogleLeaderBoards>());
		Runtime.EndLoad();
	}

	static Transform Track(string name, params Vector3[] points)
	{
		GameObject track = new GameObject(name);
		for (int i = 0; i < points.Length; i++) Child(track, "Point" + i).transform.position = points[i];
		return track.transform;
	}

	static SplineWalkerDistance Walker(GameObject owner, Transform track, float distance, float speed)
	{
		SplineWalkerDistance walker = owner.AddComponent<SplineWalkerDistance>();
		walker.Track = track;
		walker.Distance = distance;
		walker.Speed = speed;
		return walker;
	}

	/// <summary>A train: the engine with its parts, the tender and six cars, each on the track behind it.</summary>
	static TrainController BuildTrain(string prefix, Transform track, float speed, TrainController leader, Transform rain)
	{
		bool opposite = leader != null;
		GameObject engine = new GameObject(prefix + "Train");
		TrainController train = engine.AddComponent<TrainController>();
		train.IsOppositeTrain = opposite;
		train.Rain = rain;
		train.OppositeEngine = leader;
		train.SplineCurvy = Walker(engine, track, StartDistance, speed);
		engine.AddComponent<AudioSource>();
		train.EngineNames = (string[])EngineNames.Clone();

		GameObject tender = new GameObject(prefix + "Tender");
		train.TenderTransform = tender.transform;
		train.TenderController = Walker(tender, track, StartDistance - 8.6f, speed);
		GameObject[] cars = new GameObject[6];
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i] = new GameObject(prefix + "Car" + (i + 1));
			// Car i (from 0) stands at 60 - 8.65 - 7.55 i, so Car1 is at 51.35, just behind the
			// tender at 51.4, and Car6 is at 13.6.
			Walker(cars[i], track, StartDistance - 8.65f - 7.55f * i, speed);
			if (opposite) cars[i].AddComponent<CarController>().IsOppositeTrain = true;
		}
		train.CartTransforms = cars.Select(c => c.transform).ToArray();
		train.Carts = cars.Select(c => c.GetComponent<SplineWalkerDistance>()).ToArray();

		FieldInfo[] fields = typeof(TrainController).GetFields();
		// Every other public Transform[] field becomes one model per car, named after the field
		// plus the car's last character, so field X on Car3 gives X3. All of them start hidden
		// except the one field named in the test.
		foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(Transform[]) && !trainParts.Contains(f.Name)))
		{
			Transform[] set = cars.Select(car => Child(car, field.Name + car.name.Last()).transform).ToArray();
			field.SetValue(train, set);
			if (field.Name != "UnionPacificBoxCars") foreach (Transform model in set) model.gameObject.SetActive(false);
		}
		// Transform fields naming a tender part, other than TenderTransform itself, plus one named
		// engine field, become hidden models under the tender.
		foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(Transform) && (f.Name.Contains("Tender") || f.Name == "EmdF9B") && f.Name != "TenderTransform"))
		{
			GameObject model = Child(tender, field.Name);
			model.AddComponent<MeshRenderer>();
			model.SetActive(false);
			field.SetValue(train, model.transform);
		}
		train.AllCabs = Child(engine, "AllCabs").transform;
		// The cabs and their cameras are leaves under AllCabs, where HideCabs finds them.
		foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(Transform) && f.Name.StartsWith("Cab") && f.Name != "CabTextures"
			|| f.FieldType == typeof(Camera) && f.Name.StartsWith("Camera") && f.Name != "CameraMain"))
		{
			GameObject cab = Child(train.AllCabs.gameObject, field.Name);
			cab.SetActive(false);
			field.SetValue(train, field.FieldType == typeof(Camera) ? (object)cab.AddComponent<Camera>() : cab.transform);
		}
		// Thirty-nine engine models to match EngineNames; only Engine9 starts visible.
		train.Engines = Enumerable.Range(0, 39).Select(i => Child(engine, "Engine" + i)).Select(model =>
		{
			model.AddComponent<MeshRenderer>();
			model.SetActive(model.name == "Engine9");
			return model.transform;
		}).ToArray();
		train.TrainAnimations = Enumerable.Range(0, 42).Select(i =>
		{
			GameObject part = Child(engine, "Animation" + i);
			part.AddComponent<Animation>().AddState("Run");
			return part;
		}).ToArray();
		if (opposite)
		{
			// Shares the player train's marker objects instead of making its own.
			train.StationTriggers = leader.StationTriggers;
			train.SubwayStart = leader.SubwayStart;
			train.SubwayExit = leader.SubwayExit;
		}
		else
		{
			// Four triggers 4 units either side of the track at z 50 and 70, named StationTrigger1
			// to StationTrigger4 from the index plus one.
			train.StationTriggers = new[] { new Vector3(4, 0, 50), new Vector3(4, 0, 70), new Vector3(-4, 0, 50), new Vector3(-4, 0, 70) }
				.Select((at, i) => Place("StationTrigger" + (i + 1), at)).ToArray();
			train.SubwayStart = Place("SubwayStart", new Vector3(0, 0, 150));
			train.SubwayExit = Place("SubwayExit", new Vector3(0, 0, 250));
			CrashHandler crash = engine.AddComponent<CrashHandler>();
			crash.SplineCurvy = train.SplineCurvy;
			crash.CarsWalker = train.Carts;
			crash.Cars = cars;
			Fill(crash);
			TrainInfo info = engine.AddComponent<TrainInfo>();
			info.Engine = train;
			info.SplineCurvy = train.SplineCurvy;
			Fill(info);
		}
		// Runs after all the wiring above so it keeps those values; it also makes
		// TrainTrundleSound when nothing set it, which the next line needs.
		Fill(train);
		train.TrainTrundleSound.clip = new AudioClip { name = "Trundle" };
		// Every Camera field and each TrainCameras entry is switched off, except CameraMain on the
		// player train; the opposite train keeps none on.
		foreach (Camera camera in fields.Where(f => f.FieldType == typeof(Camera)).Select(f => (Camera)f.GetValue(train)).Concat(train.TrainCameras))
			if (opposite || camera != train.CameraMain) camera.gameObject.SetActive(false);
		return train;
	}

	static Transform Place(string name, Vector3 position)
	{
		GameObject marker = new GameObject(name);
		marker.transform.position = position;
		return marker.transform;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		// Zero local position puts the child on its parent; callers set position afterwards where
		// they need one.
		child.transform.localPosition = Vector3.zero;
		return child;
	}

	/// <summary>
	/// Fills every object field left empty as the editor would: a new object named after the
	/// field, under the component's object; arrays get three. The scene sets the other lengths.
	/// The game's own scripts are wired by the scene itself.
	/// </summary>
	static void Fill(Component owner)
	{
		foreach (FieldInfo field in owner.GetType().GetFields())
		{
			Type type = field.FieldType;
			if (field.GetValue(owner) != null) continue;
			// Arrays of fillable elements get three, named after the field plus the index, so
			// field F gives F0, F1 and F2 under the owner.
			if (type.IsArray && Fillable(type.GetElementType()))
			{
				Array items = Array.CreateInstance(type.GetElementType(), 3);
				for (int i = 0; i < 3; i++) items.SetValue(Make(type.GetElementType(), field.Name + i, owner.gameObject), i);
				field.SetValue(owner, items);
			}
			else if (Fillable(type)) field.SetValue(owner, Make(type, field.Name, owner.gameObject));
		}
	}

	static bool Fillable(Type type)
	{
		// Game scripts, deriving from MonoBehaviour, are left null; GUIStyle is filled though it
		// is no engine object.
		return type == typeof(GUIStyle) || typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type);
	}

	static object Make(Type type, string name, GameObject owner)
	{
		if (type == typeof(GUIStyle)) return new GUIStyle { name = name };
		if (type == typeof(GameObject)) return Child(owner, name);
		if (type == typeof(Transform)) return Child(owner, name).transform;
		if (typeof(Component).IsAssignableFrom(type)) return Child(owner, name).AddComponent(type);
		// Other assets, such as materials and clips, come from their parameterless constructor and
		// take the field's name.
		UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}
}
