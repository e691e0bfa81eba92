/*
 * Drives the player's train along a spline and provides all of its in-game controls: speed
 * stepping, braking, engine and car swapping, camera switching, sounds and score. SplineCurvy is
 * the lead walker. Every speed change goes through GoFaster or GoSlower, which copy the new speed
 * to the tender and cart walkers, while CartSpacer nudges those followers each frame to hold fixed
 * gaps. ChangeEngines advances SelectedEngine, picks the matching tender and a default car set,
 * and calls ChangeCars, so both indices must stay in step with the order of the Engines array and
 * the car branches. Keyboard input in Update and the buttons in MobileGUI both lead to the same
 * view, engine and speed methods. A second instance with IsOppositeTrain set copies the player's
 * engine choice and skips keyboard input, the GUI buttons and camera changes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[AddComponentMenu("Splines/Spline Controller")]

public class TrainController : MonoBehaviour
{

	/// <summary>
	/// Needs at least four entries, because SpawnPassenger reads indices 0 to 3 with no length
	/// check.
	/// </summary>
	public Transform[] StationTriggers;
	/// <summary>
	/// Lead spline walker. Its Speed is the train's speed, and the followers, sound bands,
	/// animation rates, steam effect and score are all derived from it.
	/// </summary>
	public SplineWalkerDistance SplineCurvy;
	public Camera[] TrainCameras;
	/// <summary>
	/// Step in MobileGUI's six-step camera cycle: 0 inside, 1 coach, 2 rear, 3 ground, 4 front, 5
	/// outside. ChangeEngines and ChangeEnginesSubway reset it to 0.
	/// </summary>
	private int TrainCameraIndex = 0;
	public GUISkin PointSkin;
	public Transform SubwayStart, SubwayExit, BottomSteam, Rain;
	/// <summary>
	/// Paired by index with CartTransforms. CartSpacer needs at least six of each, and uses a
	/// seventh only when CartTransforms has one.
	/// </summary>
	public SplineWalkerDistance[] Carts;
	public Transform[] CartTransforms;
	public SplineWalkerDistance TenderController;
	public Transform TenderTransform;
	/// <summary>
	/// Indexed by SelectedEngine. ChangeEngines touches indices 0 to 38, so the array needs at
	/// least 39 entries.
	/// </summary>
	public Transform[] Engines;
	public Transform[] RussianCoachesBlue;
	public Transform[] RussianCoachesGreen;
	public Transform[] RussianCoachesYellow;
	public Transform[] RussianCoachesRed;
	public Transform[] WagonGreen;
	public Transform[] WagonYellow;
	public Transform[] AmtrakCoaches;
	public Transform[] TubeStock1973;
	public Transform[] PathPA5;
	public Transform[] UnionPacificBoxCars;
	public Transform[] CPRailBoxCars;
	public Transform[] AutoRackCars;
	public Transform[] TreeRackCars;
	public Transform[] OilCars;
	public Transform[] FlatCars;
	public Transform[] OreCars;
	public Transform[] TGVCars;
	public Transform[] BoxCarsRed;
	public Transform[] WhiteTankCars;
	public Transform[] FlatBedTractors;
	public Transform EmdF9B;
	public Transform[] PendolinoCoaches;
	public Transform[] Subways;
	public Transform[] FreightCars;
	public Transform[] FreightCarsBNSF;
	public Transform[] ThomasCoaches;
	public Transform[] KidsCrane;
	public Transform[] RegioPanther;
	/// <summary>
	/// ChangeEngines turns all of these, and EmdF9B, off, then turns back on at most one of them
	/// for the new engine. GetTenderActive reads them to choose CartSpacer's gap rules.
	/// </summary>
	public Transform Tender, TenderGreen, TenderMalard, TenderNYCHudson, TenderChallenger, TenderBaldwin, TenderNorthern, ToyTenderBlue, ToyTenderRed, ToyTenderGreen;
	public Camera CameraMain, CameraMalard, CameraDash9;
	public Transform CabDash9;
	public Camera CameraTEP70, CameraTE7, CameraC36, CameraHudsonNY, CameraEP1, CameraGE70, Camera060,Camera460, CameraPrussianT18, CameraRear, CameraWagonGreen, CameraWagonYellow, Camera484;
	public Camera CameraF9;
	public Transform CabF9;
	public Camera CameraRegioPanter;
	public Transform CabRegioPanter;
	public Camera CameraP42;
	public Transform CabP42;
	public Camera CameraES44DC;
	public Transform CabES44DC;
	public Camera CameraALCOC420;
	public Transform CabALCOC420;
	public Camera CameraSD7;
	public Transform CabSD7;
	public Camera CameraTGM3;
	public Transform CabTGM3;
	public Camera Camera1973TubeStock;
	public Transform Cab1973TubeStock;
	public Camera CameraR142;
	public Transform CabR142;
	public Camera CameraPathPA5;
	public Transform CabPathPA5;
	public Camera CameraCHS4;
	public Transform CabCHS4;
	public Camera Camera390;
	public Transform Cab390;
	public Camera CameraALCORSC3;
	public Transform CabALCORSC3;
	public Camera CameraSD70;
	public Transform CabSD70;
	public Camera CameraGP30;
	public Transform CabGP30;
	public Camera CameraGP38;
	public Transform CabGP38;
	public Camera CameraSD40;
	public Transform CabSD40;
	public Camera CameraSteam444;
	public Camera CameraHudson;
	public Transform CabHudson;
	public Camera CameraFlyingScotsman;
	public Transform CabFlyingScotsman;
	public Camera CameraTGV;
	public Transform CabTGV;
	public Camera StationCamera1, StationCamera2, StationCamera3, GroundCamera, FrontCamera, CameraCoachPoland;
	public Transform CabCoachPoland;
	public Transform CabCoachModern;
	public Texture Speaker, Faster, Slower, Stop, Go, Exit, Engine, About, Bell, BreakGray;
	public Texture2D SliderGreen,SliderBlue, SliderRed;
	public string[] EngineNames;
	/// <summary>
	/// Index into Engines and the key for every per-engine branch. ChangeEngines increments it
	/// before use, so a caller that wants engine N stores N-1 first, as Start and
	/// ChangeEnginesSubway do.
	/// </summary>
	public int SelectedEngine = 9;
	private float Speed = 17.0f;
	private float TurnRate = 30.0f;
	public int TotalPoints;
	public AudioSource audioBreak;
	private bool BreakesAdjusted;
	public bool IsOppositeTrain = false;
	public GameObject[] TrainAnimations;
	public Transform CabTextures,AllCabs;
	private float LastSample = 0.0f;
	public AudioClip SteamHornSound, HornSound, SteamIdleSound;
	public AudioSource TrainTrundleSound;
	public AudioClip EMD1,EMD2,EMD3,EMD4,EMD5,EMD6,SteamTrainSound,BellSound;
	public  AudioClip SubwayMedium, SubwayFast,SubwayBreak,SubwayIdle,SteamLow,SteamMedium,SteamFast,SteamVeryFast;
	private Transform[] mTransforms;
	private bool Mobile=true, AboutEnabled;
	/// <summary>
	/// Static, so every TrainController instance adds to the same total in FixedUpdate, including
	/// an opposite train. It is saved to PlayerPrefs as a truncated int before scene 0 is loaded.
	/// </summary>
	public static float Score;
	public static bool GotPassengerScore;
	private bool InstructionsEnabled;
	private bool EngineChanged;
	/// <summary>
	/// Truncated speed captured when braking. StartTrain reads its sign, and the slider's brake
	/// button restores it as the target speed.
	/// </summary>
	private int StopSpeed=5;
	/// <summary>
	/// Selects the visible car set in ChangeCars. ChangeCars increments it before use, so
	/// ChangeEngines stores one below the set it wants.
	/// </summary>
	public int CarIndex=9;
	public bool Subway;
	/// <summary>
	/// Used only on an opposite train: the player's controller, whose SelectedEngine Update copies.
	/// </summary>
	public TrainController OppositeEngine;
	public GUISkin CustomSkin;
	private LanguageManager thisLanguageManager;
	private bool SliderEnabled;
	/// <summary>
	/// Target speed chosen on the throttle slider. MobileGUI steps SplineCurvy.Speed toward it one
	/// 0.5 step at a time.
	/// </summary>
	private float sliderValue = 10;
	/// <summary>
	/// True while a SliderFaster or SliderSlower coroutine is pending, so MobileGUI starts at most
	/// one at a time.
	/// </summary>
	private bool Waiting;
	/// <summary>
	/// Make sure the one-point bonus for wrapping the engine cycle or the car cycle is granted once
	/// per instance.
	/// </summary>
	bool EngineScoreEarned,CarScoreEarned;


	public void Awake()
	{
		// Skips the layout phase of OnGUI. The GUI code here draws only with explicit Rects, which
		// do not need that phase.
		useGUILayout = false;
	}
	
	public void Start()
	{

		// Night and rain are reset to off on every load. The Subway scene branch below turns night
		// back on.
		PlayerPrefs.SetString("Night", "False");
		PlayerPrefs.SetString("Rain", "False");
		thisLanguageManager = LanguageManager.Instance;

		SliderEnabled = false;
		Waiting = false;





		// The slider throttle is opt-in and is stored as the string "True".
		if (PlayerPrefs.HasKey ("Slider") && PlayerPrefs.GetString ("Slider") == "True") {
			SliderEnabled=true;
		}


		// An opposite train is switched off unless that option was saved as "True". The score load
		// at the end of Start still runs for it.
		if(PlayerPrefs.GetString("OppositeTrain")!="True" && IsOppositeTrain==true)
		{
			gameObject.SetActive(false);
		}
		else
		{
			// The kids scene cycles engines 32 to 37. Storing 31 makes ChangeEngines land on 32,
			// the first of them.
			if(Application.loadedLevelName=="KidsScene")
			{
				SelectedEngine=31;
				ChangeEngines();
			}
				

			// Storing 12 makes ChangeEngines land on 13, the start of the subway cycle 13, 19, 20.
			if(Application.loadedLevelName=="Subway")
			{
				Subway=true;
				PlayerPrefs.SetString("Night", "True");
				SelectedEngine=12;
				ChangeEngines();

				// Only the player's train swaps the main camera for the R142 cab.
				if(IsOppositeTrain==false)
				{
					
					CameraMain.gameObject.SetActive(false);
					CameraR142.gameObject.SetActive(true);
					CabR142.gameObject.SetActive(true);

					
				}
			}
			else
			{
				Subway=false;
			}
			
			// IncreaseViewDistance itself does nothing for an opposite train.
			IncreaseViewDistance();
		}
		// Each instance's Start reloads the shared static Score from the saved int, so any
		// fraction accumulated before that point is dropped.
		if(PlayerPrefs.HasKey("Score"))
		{
			Score=PlayerPrefs.GetInt("Score");
		}
		else
		{
			Score=0;
		}
		
		
	}




	/// <summary>
	/// Brakes the train. It records the truncated speed in StopSpeed, plays the brake clip louder
	/// the faster the train was going, and starts a coroutine that steps the speed toward zero by
	/// 0.5 every 0.4 seconds. Example: at speed 17, StopSpeed is 17, the clip plays at volume scale
	/// 34, and SlowerWait takes 34 steps, about 13.6 seconds, to reach 0.
	/// </summary>
	public void StopTrain()
	{
		// BreakesAdjusted is set and cleared inside this one call, because StartCoroutine returns
		// at the coroutine's first yield. The flag is therefore not set while the slowdown is
		// running.
		if (BreakesAdjusted) return;
		
		StopSpeed=(int) SplineCurvy.Speed;
		BreakesAdjusted=true;
		// The volume scale uses the magnitude of the speed, so braking from -10 is as loud as
		// braking from 10.
		if(StopSpeed>0)
		{
			audioBreak.PlayOneShot(SubwayBreak, StopSpeed*2);
		}
		else
		{
			audioBreak.PlayOneShot(SubwayBreak, (-StopSpeed)*2);
		}
		
		// Forward motion is braked by stepping the speed down and reverse motion by stepping it
		// up. At exactly zero, no coroutine starts.
		if(SplineCurvy.Speed>0)
		{
			StartCoroutine(SlowerWait());
		}
		else if(SplineCurvy.Speed<0)
		{
			StartCoroutine(FasterWait());
		}
		BreakesAdjusted=false;
	}

	/// <summary>
	/// Chooses a coroutine from the sign of the StopSpeed saved at the last braking: FasterWait for
	/// a positive value, SlowerWait for a negative one, and neither for zero.
	/// </summary>
	public void StartTrain()
	{
		if (BreakesAdjusted) return;
		
		BreakesAdjusted=true;
		if(StopSpeed>0)
		{
			StartCoroutine(FasterWait());
		}
		else if (StopSpeed<0)
		{
			StartCoroutine(SlowerWait());
		}
		BreakesAdjusted=false;
	}

	/// <summary>
	/// Waits before each step, so the first decrease comes 0.4 seconds after the call. The loop
	/// re-checks the live speed each time, so it ends as soon as the speed reaches zero or below,
	/// whichever caller causes it. Speeds on the 0.5 grid land exactly on zero.
	/// </summary>
	public IEnumerator SlowerWait() 
	{
		while(SplineCurvy.Speed>0)
		{ 
			yield return new WaitForSeconds(0.4f);
			GoSlower();
		}
	}
	
	/// <summary>
	/// Mirror of SlowerWait for reverse motion: raises the speed by 0.5 every 0.4 seconds while it
	/// is below zero.
	/// </summary>
	public IEnumerator FasterWait()
	{
		while(SplineCurvy.Speed<0)
		{ 
			yield return new WaitForSeconds(0.4f);
			GoFaster();
		}
	}

	/// <summary>
	/// Reports whether passengers may board. All three conditions must hold: the engine is within
	/// 15 units, in a straight line, of any of the four station triggers; the speed is exactly
	/// zero; and none of the FreightCars, UnionPacificBoxCars or CPRailBoxCars sets is attached,
	/// judged by whether each set's first car is active.
	/// </summary>
	public bool SpawnPassenger()
	{
		float TriggerDistance1 = Vector3.Distance(transform.position, StationTriggers[0].position);
		float TriggerDistance2 = Vector3.Distance(transform.position, StationTriggers[1].position);
		float TriggerDistance3 = Vector3.Distance(transform.position, StationTriggers[2].position);
		float TriggerDistance4 = Vector3.Distance(transform.position, StationTriggers[3].position);


		if ((TriggerDistance1 <= 15 || TriggerDistance2 <= 15 || TriggerDistance3 <= 15  || TriggerDistance4 <= 15)
		&& FreightCars[0].gameObject.activeInHierarchy==false && UnionPacificBoxCars[0].gameObject.activeInHierarchy==false && CPRailBoxCars[0].gameObject.activeInHierarchy==false
		&& SplineCurvy.Speed ==0)
		{
			return true;
		}
		return false;
		
	}

	/// <summary>
	/// The cast truncates toward zero, so 7.5 reports 7 and -7.5 reports -7.
	/// </summary>
	public int GetSpeed()
	{
		return (int) SplineCurvy.Speed;
		
	}
	
	/// <summary>
	/// True when any tender, or the EmdF9B booster unit, is active. CartSpacer uses this to decide
	/// whether the first cart follows a tender or the engine itself.
	/// </summary>
	public bool GetTenderActive()
	{
		if(TenderNorthern.gameObject.activeInHierarchy || Tender.gameObject.activeInHierarchy  || TenderGreen.gameObject.activeInHierarchy || TenderBaldwin.gameObject.activeInHierarchy || EmdF9B.gameObject.activeInHierarchy|| TenderMalard.gameObject.activeInHierarchy
		   || TenderNYCHudson.gameObject.activeInHierarchy || TenderChallenger.gameObject.activeInHierarchy || ToyTenderBlue.gameObject.activeInHierarchy || ToyTenderRed.gameObject.activeInHierarchy || ToyTenderGreen.gameObject.activeInHierarchy)
		   return true;

		return false;
	}


	/// <summary>
	/// For engines 12, 17, 2, 30, 6, 25, 28, 29 and 31, sets every clip's playback rate in
	/// proportion to the train speed, so a negative speed gives a negative rate. Engine 31 divides
	/// by 2 and the others by 1.4: at speed 14, clips play at 7 and at 10 times the normal rate.
	/// For other engines, animation speeds are left as they are.
	/// </summary>
	public void AdjustAnimationSpeed()
	{
		if(SelectedEngine==12 || SelectedEngine== 17 || SelectedEngine==2 || SelectedEngine==30 || SelectedEngine==6|| SelectedEngine== 25 || SelectedEngine==28|| SelectedEngine==29 || SelectedEngine==31)
		{
			 foreach (GameObject TrainAnimation in TrainAnimations) 
			{
				// Enumerating an Animation component yields its AnimationState entries, so each
				// TrainAnimations object needs an Animation component.
				foreach (AnimationState state in TrainAnimation.animation) 
				{
					if(SelectedEngine==31)
					{
						state.speed = SplineCurvy.Speed /2;
					}
					else
					{
						state.speed = SplineCurvy.Speed /1.4f;
					}

				}
				
			}


		}
		

	}

	/// <summary>
	/// Feedback step that holds follower c at a gap between min and max. The gap is the
	/// straight-line distance from t1 to t2, not the distance along the spline, and t is the leader
	/// whose speed is the reference. If the gap is too wide, c speeds up by 0.01 per call, and
	/// stops speeding up once it reaches the leader's speed plus 3. If the gap is too narrow, c
	/// slows by 0.01 with no floor. In range, c snaps back to the leader's speed. Example: leader
	/// at 10 and gap 9 against a window of 8.4 to 8.8 gives c 10.01, then 10.02, and so on each
	/// frame.
	/// </summary>
	public void CartDistance(Transform t1,Transform t2, SplineWalkerDistance c, SplineWalkerDistance t, float min, float max)
	{

		 float CarDistance = Vector3.Distance(t1.position, t2.position);
		if (CarDistance > max)
		{
			if(c.Speed<t.Speed+3)
			{
				c.Speed +=0.01f;
			}
		}
		else if (CarDistance < min)
		{
			c.Speed -=0.01f;
			
		}
		else
		{
			c.Speed = t.Speed;
		}
		
		
		
		
	}
	/// <summary>
	/// Runs every Update and applies gap control down the train. With a tender showing, the chain
	/// is engine to tender to first cart; without one, engine to first cart; then each cart follows
	/// the cart ahead. Every follower is compared against SplineCurvy's speed, not its neighbour's.
	/// </summary>
	public void CartSpacer()
	{
		float min =0;
		float max=0;

		if(GetTenderActive())
		{
		  min = 8.4f;
		  max = 8.8f;
		 	// The tender trails the engine by 8.4 to 8.8 units, whatever the engine.
		 	CartDistance(this.transform,TenderTransform,TenderController,SplineCurvy,min,max);

		// The gap from tender to first cart is chosen per engine. For example, engine 25 holds 5
		// to 5.4 units, and any engine without its own entry holds 3.7 to 4.1.
		if(SelectedEngine==24)
		{	min = 9.5f;max = 9.9f;}
		else if(SelectedEngine==25)
		{	min = 5;max = 5.4f;}
		else if(SelectedEngine==17)
		{	min = 8f;max = 8.4f;}
		else if(SelectedEngine==28)
		{	min = 9.4f;max = 9.8f;}
		else if(SelectedEngine==30)
		{	min = 1.9f;max = 2.2f;}
		else if(SelectedEngine==31)
		{min = 11f;max = 11.4f;}
		else if(SelectedEngine==33)
		{min = 2.8f;max = 3.1f;}
		else if(SelectedEngine==34)
		{min = 2.5f;max = 2.8f;}
		else if(SelectedEngine==35)
		{min = 2.8f;max = 3.1f;}
		else
		{	min = 3.7f;max = 4.1f;}
				
				
			CartDistance(TenderTransform,CartTransforms[0],Carts[0],SplineCurvy,min,max);

		}
		else
		{
			 // With no tender, the first cart follows the engine directly at 8.5 to 8.8 units.
			 min = 8.5f;
			 max = 8.8f;
			 	CartDistance(this.transform,CartTransforms[0],Carts[0],SplineCurvy,min,max);
		}
		// Carts 1 to 5 are always spaced, so these indices need at least six CartTransforms and
		// six Carts.
		CartDistance(CartTransforms[0],CartTransforms[1],Carts[1],SplineCurvy,7.4f,7.7f);
		CartDistance(CartTransforms[1],CartTransforms[2],Carts[2],SplineCurvy,7.4f,7.7f);
		CartDistance(CartTransforms[2],CartTransforms[3],Carts[3],SplineCurvy,7.4f,7.7f);
		CartDistance(CartTransforms[3],CartTransforms[4],Carts[4],SplineCurvy,7.4f,7.7f);
		CartDistance(CartTransforms[4],CartTransforms[5],Carts[5],SplineCurvy,7.4f,7.7f);
		// A seventh cart is spaced only when CartTransforms holds one, using a slightly wider
		// window of 7.5 to 7.8.
		if(CartTransforms.Length>6)CartDistance(CartTransforms[5],CartTransforms[6],Carts[6],SplineCurvy,7.5f,7.8f);
	}

	/// <summary>
	/// Raises the lead speed by 0.5 and copies it to the tender and every cart so the whole train
	/// changes together; CartSpacer corrects the gaps from there. The limit is checked before
	/// adding, so the highest reachable speed is 33.5. Each accepted step also refreshes the engine
	/// sound band and the steam effect.
	/// </summary>
	public void GoFaster()
	{
		if (SplineCurvy.Speed <= 33f)
		{
			SplineCurvy.Speed += 0.5f;
			TenderController.Speed = SplineCurvy.Speed;
			foreach (SplineWalkerDistance item in Carts)
			{
				item.Speed =  SplineCurvy.Speed;
			}
			PlayEngineSound();
			RegulateBottomSteam();
		}
	}
	/// <summary>
	/// Mirror of GoFaster: one 0.5 step down, copied to every follower, with -33.5 as the lowest
	/// reachable speed.
	/// </summary>
	public void GoSlower()
	{
		if (SplineCurvy.Speed >= -33f)
		{
			SplineCurvy.Speed -= 0.5f;
			TenderController.Speed = SplineCurvy.Speed;
			foreach (SplineWalkerDistance item in Carts)
			{
				item.Speed = SplineCurvy.Speed;
			}
			PlayEngineSound();
			RegulateBottomSteam();
		}
	}

	/// <summary>
	/// Draws a centred key-binding panel half the screen wide and 1/1.6 of the screen high, with a
	/// Close button 30 pixels above the panel's bottom edge that clears InstructionsEnabled. It
	/// must run inside an OnGUI pass. Example on 1280x720: the box is 640 by 450 at (320,135), and
	/// the button sits at (585,555).
	/// </summary>
	public void ShowInstructions()
	{
		int width = Screen.width / 2;
		float height = Screen.height / 1.6f;
		
		string conditions =
           "Key Bindings: \n\nThrottle Inc+: D\n"
			+" Throttle Dec-: A\n"
			+" Change Engine: W/S/ Up/Down Arrow Keys\n"
			+" Change Cars: C\n"
			+" Cab View: 1 "+"\n"
			+" Cab View Left/Right: Left/Right Arrow\n"
			+" Front View: 2\n"
			+" Station View 3\n"
			+" Toggle Lights: Alt\n"
			+" Engine Info: I\n"
			+" Break On/Off: Space/Esc\n"
			+" Horn: Control\n"
			+" Bell: B\n"
			+" Toggle Night/Day: N\n"
			+" Main Menu: M";

		GUI.Box(new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height), conditions);

		if (GUI.Button(new Rect(Screen.width / 2-55, Screen.height / 2 + height/2 - 30, 110, 25), "Close"))
		InstructionsEnabled = false;
		
		
	}
	
	public void ToggleRearView()
	{
		if(StationCamera2!=null)
		StationCamera2.gameObject.SetActive(false);
		if(StationCamera1!=null)
		StationCamera1.gameObject.SetActive(false);
		if(StationCamera3!=null)
		StationCamera3.gameObject.SetActive(false);
		
		// HideCabs turns CameraRear off and, outside a subway, turns CameraMain on. So the rear
		// camera must be enabled, and the main camera disabled, after this call, as they are here.
		HideCabs();
		CameraRear.gameObject.SetActive(true);
		CameraMain.gameObject.SetActive(false);
		
	}

	public void ToggleGroundView()
	{
		if(StationCamera2!=null)
		StationCamera2.gameObject.SetActive(false);
		if(StationCamera1!=null)
		StationCamera1.gameObject.SetActive(false);
		if(StationCamera3!=null)
		StationCamera3.gameObject.SetActive(false);
		// Same order as ToggleRearView. Switching GroundCamera on before HideCabs would see it
		// switched back off.
		HideCabs();
		this.GroundCamera.gameObject.SetActive(true);
		CameraMain.gameObject.SetActive(false);
		
	}

	/// <summary>
	/// Switches to a view from inside the cars. Car sets 22 and 23 have their own cameras and
	/// ignore Modern. Every other set shares CameraCoachPoland, and Modern chooses which interior
	/// model is shown around it.
	/// </summary>
	public void ToggleCoachCabView(bool Modern)
	{
		if(StationCamera2!=null)
		StationCamera2.gameObject.SetActive(false);
		if(StationCamera1!=null)
		StationCamera1.gameObject.SetActive(false);
		if(StationCamera3!=null)
		StationCamera3.gameObject.SetActive(false);
		HideCabs();
		
		if(CarIndex==22)
		{
			CameraWagonGreen.gameObject.SetActive(true);
		}
		else if(CarIndex==23)
		{
			CameraWagonYellow.gameObject.SetActive(true);
		}
		else
		{
			CameraCoachPoland.gameObject.SetActive(true);
			if(Modern==false)
			{	
				CabCoachPoland.gameObject.SetActive(true);
			}
			else
			{	
				CabCoachModern.gameObject.SetActive(true);
			}
		}
		CameraMain.gameObject.SetActive(false);
		
	}

	/// <summary>
	/// Cycles the three subway engines using ChangeEngines' increment. From 13 it stores 18, which
	/// becomes 19. From 19 it stores 19, which becomes 20. From 20 it stores 12, which becomes 13.
	/// The order is therefore 13, 19, 20, 13, and each branch opens the cab camera and model for
	/// the engine it lands on. Any other engine value only hides the cabs and resets the camera
	/// index.
	/// </summary>
	public void ChangeEnginesSubway()
	{
		HideCabs();

		TrainCameraIndex=0;
		if(SelectedEngine==13)
		{
			SelectedEngine=18;
			ChangeEngines();
			Camera1973TubeStock.gameObject.SetActive(true);
			Cab1973TubeStock.gameObject.SetActive(true);
		}

		else if(SelectedEngine==19)
		{
			SelectedEngine=19;
			ChangeEngines();
			CameraPathPA5.gameObject.SetActive(true);
			CabPathPA5.gameObject.SetActive(true);
		}
		
		else if(SelectedEngine==20)
		{
			SelectedEngine=12;
			ChangeEngines();
			CameraR142.gameObject.SetActive(true);
			CabR142.gameObject.SetActive(true);
		}


	
	}

	
	/// <summary>
	/// With inside false, returns to the exterior main camera, which stays off in a subway. With
	/// inside true, turns the main camera off and turns on the cab camera for the current engine,
	/// plus a cab model where the engine has one.
	/// </summary>
	public void ToggleInsiteCabView(bool inside)
	{
		if(StationCamera2!=null)
		StationCamera2.gameObject.SetActive(false);
		if(StationCamera1!=null)
		StationCamera1.gameObject.SetActive(false);
		if(StationCamera3!=null)
		StationCamera3.gameObject.SetActive(false);
		
		// HideCabs clears every cab camera and model first, so only the one chosen below stays on.
		HideCabs();
		
		if(inside==false)
		{
			HideCabs();
			if(!Subway)CameraMain.gameObject.SetActive(true);
		}
		else
		{
			CameraMain.gameObject.SetActive(false);
			
			// Engines 7, 30 and 31 are tested in a chain separate from the rest. No engine appears
			// in both chains, so at most one camera is turned on.
			if(SelectedEngine==7)
			{
				CameraTEP70.gameObject.SetActive(true);
			}

			else if(SelectedEngine==30)
			{
				Camera460.gameObject.SetActive(true);
			}

			else if(SelectedEngine==31)
			{
				Camera484.gameObject.SetActive(true);
			}

			if(SelectedEngine==38)
			{
				CameraRegioPanter.gameObject.SetActive(true);
				CabRegioPanter.gameObject.SetActive(true);
			}
			
			else if(SelectedEngine==14)
			{
				CameraTE7.gameObject.SetActive(true);
			}
			else if(SelectedEngine==1)
			{
				CameraC36.gameObject.SetActive(true);
			}
			else if(SelectedEngine==10)
			{
				CameraDash9.gameObject.SetActive(true);
				CabDash9.gameObject.SetActive(true);
			}
			else if(SelectedEngine==17)
			{
				CameraHudsonNY.gameObject.SetActive(true);
			}
			else if(SelectedEngine==6)
			{
				CameraPrussianT18.gameObject.SetActive(true);
			}
			else if(SelectedEngine==8)
			{
				CameraEP1.gameObject.SetActive(true);
			}

			else if(SelectedEngine==9)
			{
				CabSD70.gameObject.SetActive(true);
				CameraSD70.gameObject.SetActive(true);
			}
			else if(SelectedEngine==15)
			{
				CabGP30.gameObject.SetActive(true);
				CameraGP30.gameObject.SetActive(true);
			}

			else if(SelectedEngine==0)
			{
				CameraGE70.gameObject.SetActive(true);
			}

			else if(SelectedEngine==16)
			{
				CameraP42.gameObject.SetActive(true);
				CabP42.gameObject.SetActive(true);
			}

			else if(SelectedEngine==11)
			{
				CameraGP38.gameObject.SetActive(true);
				CabGP38.gameObject.SetActive(true);
			}

			else if(SelectedEngine==13)
			{
				CameraR142.gameObject.SetActive(true);
				CabR142.gameObject.SetActive(true);
			}

			else if(SelectedEngine==5)
			{
				CameraSD40.gameObject.SetActive(true);
				CabSD40.gameObject.SetActive(true);
			}

			else if(SelectedEngine==2)
			{
				CameraSteam444.gameObject.SetActive(true);
			}
			
			else if(SelectedEngine==12)

			{
				CameraFlyingScotsman.gameObject.SetActive(true);
				CabFlyingScotsman.gameObject.SetActive(true);
			}

			else if(SelectedEngine==18)
			{
				Camera390.gameObject.SetActive(true);
				Cab390.gameObject.SetActive(true);
			}

			else if(SelectedEngine==19)
			{
				Camera1973TubeStock.gameObject.SetActive(true);
				Cab1973TubeStock.gameObject.SetActive(true);
			}

			else if(SelectedEngine==20)
			{
				CameraPathPA5.gameObject.SetActive(true);
				CabPathPA5.gameObject.SetActive(true);
			}

			else if(SelectedEngine==4)
			{
				CameraTGM3.gameObject.SetActive(true);
				CabTGM3.gameObject.SetActive(true);
			}
			else if(SelectedEngine==3)
			{
				CameraCHS4.gameObject.SetActive(true);
				CabCHS4.gameObject.SetActive(true);
			}
			else if(SelectedEngine==21)
			{
				CameraALCORSC3.gameObject.SetActive(true);
				CabALCORSC3.gameObject.SetActive(true);
			}
			else if(SelectedEngine==22)
			{
				CameraSD7.gameObject.SetActive(true);
				CabSD7.gameObject.SetActive(true);
			}
			else if(SelectedEngine==23)
			{
				CameraES44DC.gameObject.SetActive(true);
				CabES44DC.gameObject.SetActive(true);
			}
			else if(SelectedEngine==24)
			{
				CameraF9.gameObject.SetActive(true);
				CabF9.gameObject.SetActive(true);
			}
			else if(SelectedEngine==25)
			{
				CameraMalard.gameObject.SetActive(true);
			}
			else if(SelectedEngine==26)
			{
				CameraALCOC420.gameObject.SetActive(true);
				CabALCOC420.gameObject.SetActive(true);
			}
			else if(SelectedEngine==27)
			{
				CameraTGV.gameObject.SetActive(true);
				CabTGV.gameObject.SetActive(true);
			}
			else if(SelectedEngine==28)
			{
				CameraHudson.gameObject.SetActive(true);
				CabHudson.gameObject.SetActive(true);
			}

			else if(SelectedEngine==29)
			{
				Camera060.gameObject.SetActive(true);
			}
		}
	
	
	}

	
	/// <summary>
	/// Scales button and box fonts by screen width before drawing. Above 1200 pixels both are 25.
	/// Above 900, buttons are 21 and boxes 25. Above 600 both are 19, and narrower screens use 14.
	/// These settings apply to whatever skin is current at this point; MobileGUI then assigns
	/// CustomSkin.
	/// </summary>
	public void OnGUI() {


		GUI.skin.box.alignment=TextAnchor.UpperLeft;
		GUI.skin.box.wordWrap=true;
		
		if(Screen.width>1200)
		{
			GUI.skin.button.fontSize =25;
			GUI.skin.box.fontSize =25;
		}
		
		else if(Screen.width>900)
		{
			GUI.skin.button.fontSize =21;
			GUI.skin.box.fontSize =25;
		}
		
		
		else if(Screen.width>600)
		{
			GUI.skin.button.fontSize=19;
			GUI.skin.box.fontSize =19;
		}
		
		else
		{
			GUI.skin.button.fontSize=14;
			GUI.skin.box.fontSize =14;
		}

		MobileGUI();

	}
	/// <summary>
	/// Desktop layout: the optional instructions panel and a top-right menu button that saves the
	/// score and loads scene 0.
	/// </summary>
	public void StandAloneGUI() {

		if(IsOppositeTrain==false)
		{
			int buttonWidth = (Screen.width - 20) / 6;
			int buttonHeight = 50;
			int SpeedMPH=(int) (SplineCurvy.Speed * 8);
		

			
			if(InstructionsEnabled)
			{
			ShowInstructions();
			}
			GUI.DrawTexture(new Rect (Screen.width - buttonWidth,5,buttonHeight,buttonHeight-7),Exit,ScaleMode.ScaleToFit,true,0);
			if (GUI.Button(new Rect(Screen.width - buttonWidth, 0, buttonWidth, buttonHeight), thisLanguageManager.GetTextValue("MobileGUI.Menu")))
			{
                // The score is truncated to an int when saved, so the fractional part accumulated
                // in FixedUpdate is not kept across scenes.
                PlayerPrefs.SetInt("Score", (int)Score);
				Application.LoadLevel(0);
			}

		
		}
		
		
		
	}

	/// <summary>
	/// Waits a delay based on the ratio of current speed to the slider target, then takes one
	/// GoFaster step and clears Waiting. The delay is clamped to 0.2 to 0.6 seconds. Examples:
	/// speed 6 toward a target of 20 waits 0.3, and speed 20 against a target of 10 waits 0.6. A
	/// target of zero gives an infinite ratio, which also clamps to 0.6.
	/// </summary>
	IEnumerator SliderFaster() {
		
		
		Waiting=true;
		float cycle = SplineCurvy.Speed / sliderValue;
		
		// The first test uses the magnitude, so a ratio below -0.6 becomes +0.6, while one between
		// -0.6 and 0.2 is raised to 0.2. Example: -2 gives 0.6, and -0.3 gives 0.2.
		if(cycle>.6||cycle<-.6)
		{
			cycle=.6f;
		}
		if(cycle<.2f)
		{
			cycle=.2f;
		}



		yield return new WaitForSeconds(cycle);
		GoFaster();
		Waiting=false;
		
		
	}

	/// <summary>
	/// Same timing rule as SliderFaster, ending in one GoSlower step.
	/// </summary>
	IEnumerator SliderSlower() {
		
		
		Waiting=true;
		float cycle = SplineCurvy.Speed / sliderValue;
		
		if(cycle>.6||cycle<-.6)
		{
			cycle=.6f;
		}
		if(cycle<.2f)
		{
			cycle=.2f;
		}



		yield return new WaitForSeconds(cycle);
		GoSlower();
		Waiting=false;
		
		
	}
	/// <summary>
	/// Touch layout drawn on each GUI pass for the player's train. The left side holds either a
	/// target-speed slider or Faster, Slower and brake buttons. The right edge holds horn, bell and
	/// menu. The bottom row holds the camera and engine controls, which follow a station-camera
	/// cycle in a subway and the TrainCameraIndex cycle elsewhere. Button sizes are a sixth of the
	/// screen after a 20-pixel margin: on 1280x720, 210 by 116.
	/// </summary>
	public void MobileGUI() {

		GUI.skin=CustomSkin;
		
		if(IsOppositeTrain==false)
		{
			int buttonWidth = (Screen.width - 20) / 6;
			int buttonHeight = (Screen.height - 20) / 6;
			int SpeedMPH=(int) (SplineCurvy.Speed * 6);
			Rect InputSliderArea;
		

		

			// Slider mode replaces the speed buttons. The player sets a target, and timed
			// coroutines step the speed toward it.
			if(SliderEnabled)
			{

                InputSliderArea = GUIHelper.screenRect(.02f, .65f, .09f, .09f);

				// While the spline walker is disabled, the target is pinned to 5 on every pass.
				if(SplineCurvy.enabled==false)
				{
					sliderValue=5;
				}



				// The slider, its thumb and the brake button are sized in three tiers by screen
				// width: 88, 44 and 22 pixels wide.
				if(Screen.width>1200)
				{
					GUI.skin.verticalSlider.fixedWidth=88;
					GUI.skin.verticalSliderThumb.fixedWidth=88f;
					GUI.skin.verticalSliderThumb.fixedHeight=60f;
                    InputSliderArea.width = 88f;
                    InputSliderArea.height = 88f;
				}
				
				
				else if(Screen.width>=800)
				{
					GUI.skin.verticalSlider.fixedWidth=44;
					GUI.skin.verticalSliderThumb.fixedWidth=44f;
					GUI.skin.verticalSliderThumb.fixedHeight=30f;
					InputSliderArea.width = 44f;
                    InputSliderArea.height = 44f;
				}
				
				else
				{
					GUI.skin.verticalSlider.fixedWidth=22;
					GUI.skin.verticalSliderThumb.fixedWidth=22f;
					GUI.skin.verticalSliderThumb.fixedHeight=20f;
					InputSliderArea.width = 22f;
                    InputSliderArea.height = 22f;
				}

				// The bounds passed, -33 and 33, match the ±33 checks in GoFaster and GoSlower.
				sliderValue = GUIHelper.sliderHelper(.02f, .2f, .06f, .4f, string.Empty, ref sliderValue, -33, 33);



				// The thumb colour shows the target's direction: green for forward, blue for zero,
				// red for reverse.
				if (sliderValue>0)
				{
					GUI.skin.verticalSliderThumb.normal.background =SliderGreen;
					GUI.skin.verticalSliderThumb.hover.background=SliderGreen;
					GUI.skin.verticalSliderThumb.active.background=SliderGreen;
					GUI.skin.verticalSliderThumb.focused.background=SliderGreen;
				}
				else if (sliderValue==0)
				{
					GUI.skin.verticalSliderThumb.normal.background =SliderBlue;
					GUI.skin.verticalSliderThumb.hover.background=SliderBlue;
					GUI.skin.verticalSliderThumb.active.background=SliderBlue;
					GUI.skin.verticalSliderThumb.focused.background=SliderBlue;

				}

				else if (sliderValue<0)
				{
					GUI.skin.verticalSliderThumb.normal.background =SliderRed;
					GUI.skin.verticalSliderThumb.hover.background=SliderRed;
					GUI.skin.verticalSliderThumb.active.background=SliderRed;
					GUI.skin.verticalSliderThumb.focused.background=SliderRed;
				}

				// The brake button is a toggle. While moving, it saves the truncated speed in
				// StopSpeed, sets the target to zero, and plays the brake clip at twice the
				// speed's magnitude. While stopped, it restores that saved speed as the target.
				if(SplineCurvy.Speed!=0)
				{ 
					if (GUI.Button(InputSliderArea, BreakGray))
					{
						StopSpeed=(int) SplineCurvy.Speed;
						sliderValue=0;
						if(StopSpeed>0)
						{
							audioBreak.PlayOneShot(SubwayBreak, StopSpeed*2);
						}
						else
						{
							audioBreak.PlayOneShot(SubwayBreak, (-StopSpeed)*2);
						}
					}
				}
				else
				{
					if (GUI.Button(InputSliderArea, BreakGray))
					{
						sliderValue=StopSpeed;



					}
				}
				




					// Dead zone: targets between -2 and 2 snap to zero, so small offsets from the
					// centre stop the train. Example: 1.7 becomes 0, while 2.3 is kept.
					if(sliderValue<=2 && sliderValue>0)
						sliderValue=0;
					if(sliderValue>=-2 && sliderValue<0)
						sliderValue=0;



					// The target is compared against the live speed on every pass, and Waiting
					// makes sure at most one stepping coroutine is pending.
					if(SplineCurvy.Speed<sliderValue)
					{
						if (!Waiting)
						{
							StartCoroutine(SliderFaster());
						}
										
					}
					else if(SplineCurvy.Speed>sliderValue)
					{
						if (!Waiting)
						{
							StartCoroutine(SliderSlower());
						}
					}
				
				 


			}
			
			else if (Screen.width > 600) 
			{
				// Button mode. Labels begin with spaces, leaving room for the 40-pixel icon drawn
				// over the button's left edge. Screens wider than 600 pixels get 160-pixel
				// buttons; narrower ones get 110.
				GUI.DrawTexture (new Rect (0, (buttonHeight * 2)-(buttonHeight / 2 + 20), 40, 40), Faster, ScaleMode.ScaleToFit, true, 0);
				if (GUI.Button (new Rect (0, (buttonHeight), 160,buttonHeight), "    " + thisLanguageManager.GetTextValue ("MobileGUI.Faster"))) {
					GoFaster ();
				}
				
				GUI.DrawTexture (new Rect (0, (buttonHeight * 3)-(buttonHeight / 2 + 20), 40, 40), Slower, ScaleMode.ScaleToFit, true, 0);
				if (GUI.Button (new Rect (0, (buttonHeight * 2), 160,buttonHeight), "    " + thisLanguageManager.GetTextValue ("MobileGUI.Slower"))) {
					GoSlower ();
				}
				
				GUI.DrawTexture (new Rect (0, (buttonHeight * 4)-(buttonHeight / 2 + 20), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
				
				// The brake button shows the BreakOff text and calls StopTrain while moving. At
				// zero it shows BreakOn and calls StartTrain.
				if (SplineCurvy.Speed != 0) {
					if (GUI.Button (new Rect (0, (buttonHeight * 3), 160,buttonHeight), "    " + thisLanguageManager.GetTextValue ("MobileGUI.BreakOff"))) {
						StopTrain ();
					}
				} else {
					if (GUI.Button (new Rect (0, (buttonHeight * 3), 160,buttonHeight), "    " + thisLanguageManager.GetTextValue ("MobileGUI.BreakOn"))) {
						StartTrain ();
					}
				}
			} 

			else 
			{
				GUI.DrawTexture (new Rect (0, (buttonHeight * 2)-(buttonHeight / 2 + 20), 40, 40), Faster, ScaleMode.ScaleToFit, true, 0);
				if (GUI.Button (new Rect (0, (buttonHeight), 110,buttonHeight), "    " + thisLanguageManager.GetTextValue ("MobileGUI.Faster"))) {
					GoFaster ();
				}
				
				GUI.DrawTexture (new Rect (0, (buttonHeight * 3)-(buttonHeight / 2 + 20), 40, 40), Slower, ScaleMode.ScaleToFit, true, 0);
				if (GUI.Button (new Rect (0, (buttonHeight * 2), 110,buttonHeight), "    " + thisLanguageManager.GetTextValue ("MobileGUI.Slower"))) {
					GoSlower ();
				}
				
				GUI.DrawTexture (new Rect (0, (buttonHeight * 4)-(buttonHeight / 2 + 20), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);

				if (SplineCurvy.Speed != 0) {
					if (GUI.Button (new Rect (0, (buttonHeight * 3), 110,buttonHeight), "    " + thisLanguageManager.GetTextValue ("MobileGUI.BreakOff"))) {
						StopTrain ();
					}
				} else {
					if (GUI.Button (new Rect (0, (buttonHeight * 3), 110,buttonHeight), "    " + thisLanguageManager.GetTextValue ("MobileGUI.BreakOn"))) {
						StartTrain ();
					}
				}
			}



			// Horn and bell buttons have empty labels and sit over the icons drawn just before
			// them, half a button wide at the right edge.
			GUI.DrawTexture (new Rect (Screen.width - (buttonWidth / 2), (buttonHeight * 2)-(buttonHeight / 2), (buttonWidth / 2), buttonHeight), Speaker, ScaleMode.ScaleToFit, true, 0);
			if (GUI.Button (new Rect (Screen.width - (buttonWidth / 2), (buttonHeight * 2)-(buttonHeight / 2), (buttonWidth / 2), buttonHeight), string.Empty)) {
				PlayHorn ();
			}
			
			GUI.DrawTexture (new Rect (Screen.width - (buttonWidth / 2), (buttonHeight * 3), (buttonWidth / 2), buttonHeight), Bell, ScaleMode.ScaleToFit, true, 0);
			if (GUI.Button (new Rect (Screen.width - (buttonWidth / 2), (buttonHeight * 3), (buttonWidth / 2), buttonHeight), string.Empty)) {
				PlayBell ();
			}
			
			
			
			// In a subway, the main and rear cameras are forced off on every pass, and the
			// bottom-left button cycles through station views instead of the six-step cycle.
			if (Subway) {
			
				if(CameraMain!=null)CameraMain.gameObject.SetActive(false);
				
				if(CameraRear!=null)CameraRear.gameObject.SetActive(false);

												// Subway scene cycle. The button label names the
												// current view, and each press moves on: cab to
												// front, front to station 1, station 1 to station 2,
												// station 2 to station 3, and station 3 back to the
												// cab through ToggleInsiteCabView.
												if (Application.loadedLevelName == "Subway") {
													
													if (!StationCamera1.gameObject.activeInHierarchy && !StationCamera2.gameObject.activeInHierarchy && !StationCamera3.gameObject.activeInHierarchy && !FrontCamera.gameObject.activeInHierarchy) {
														
														GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
														if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), "  " + thisLanguageManager.GetTextValue ("MobileGUI.TrainCamera"))) {
															

															HideCabs ();
															
															StationCamera2.gameObject.SetActive (false);
															StationCamera3.gameObject.SetActive (false);
															StationCamera1.gameObject.SetActive (false);
															FrontCamera.gameObject.SetActive (true);
														}
														
													} else if (FrontCamera.gameObject.activeInHierarchy) {
														
														GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
														
														
														if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), "  " + thisLanguageManager.GetTextValue ("MobileGUI.FrontCamera"))) {
															
													
															
															HideCabs ();
															FrontCamera.gameObject.SetActive (false);
															StationCamera1.gameObject.SetActive (true);
															StationCamera2.gameObject.SetActive (false);
															StationCamera3.gameObject.SetActive (false);
														}
														
													}

												else if (StationCamera1.gameObject.activeInHierarchy) {
       
														GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
			
														if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), string.Empty + thisLanguageManager.GetTextValue ("MobileGUI.Station1Camera"))) {
															
															HideCabs ();
															
													        StationCamera1.gameObject.SetActive (false);
															FrontCamera.gameObject.SetActive (false);
															StationCamera2.gameObject.SetActive (true);
															StationCamera3.gameObject.SetActive (false);
														}
                                                }

														else if (StationCamera2.gameObject.activeInHierarchy) {
															
															GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
															if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), string.Empty + thisLanguageManager.GetTextValue ("MobileGUI.Station2Camera"))) {
																
																
																HideCabs ();
																
																
																
																StationCamera1.gameObject.SetActive (false);
																StationCamera2.gameObject.SetActive (false);
																FrontCamera.gameObject.SetActive (false);
																StationCamera3.gameObject.SetActive (true);
															}
														} else if (StationCamera3.gameObject.activeInHierarchy) {
															
															GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
															if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), string.Empty + thisLanguageManager.GetTextValue ("MobileGUI.Station3Camera"))) {
																
																HideCabs ();
																
																StationCamera1.gameObject.SetActive (false);
																StationCamera2.gameObject.SetActive (false);
																StationCamera3.gameObject.SetActive (false);
																FrontCamera.gameObject.SetActive (false);
																ToggleInsiteCabView (true);
															}
															
														}




												}
													
												else {
													
													// City tunnel cycle: from any view other than front
													// or station 1 the button goes to front, front goes
													// to station 1, and station 1 goes back to the cab.
													if (!FrontCamera.gameObject.activeInHierarchy && !StationCamera1.gameObject.activeInHierarchy) {
														GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
														if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), "   " + thisLanguageManager.GetTextValue ("MobileGUI.TrainCamera"))) {
															
									
															
															HideCabs ();
															
															
															StationCamera1.gameObject.SetActive (false);
															FrontCamera.gameObject.SetActive (true);
														}
													} else if (FrontCamera.gameObject.activeInHierarchy) {
														GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
														
														if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), "   " + thisLanguageManager.GetTextValue ("MobileGUI.FrontCamera"))) {
															
													
															
															
															
															HideCabs ();
															FrontCamera.gameObject.SetActive (false);
															StationCamera1.gameObject.SetActive (true);
														}
													} else if (CameraRear.gameObject.activeInHierarchy) {
														GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
														
														if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), "   " + thisLanguageManager.GetTextValue ("MobileGUI.TrainCamera"))) {
															
															
															HideCabs ();
															CameraRear.gameObject.SetActive (false);
															StationCamera1.gameObject.SetActive (true);
														}
													} else if (StationCamera1.gameObject.activeInHierarchy) {
														GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
														if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), "  " + thisLanguageManager.GetTextValue ("MobileGUI.StationCamera"))) {
															
															HideCabs ();
															FrontCamera.gameObject.SetActive (false);
															StationCamera1.gameObject.SetActive (false);
															ToggleInsiteCabView (true);
														}
													}
												}
				
				
													// Engine button in a subway. The views are cleared
													// first. The subway scene then uses its own
													// three-engine cycle, while a city tunnel cycles
													// through all engines and reopens the cab, since the
													// main camera is kept off underground.
													GUI.DrawTexture (new Rect (buttonWidth, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
													if (GUI.Button (new Rect (buttonWidth, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.Engine"))) {
														HideCabs ();
														
														StationCamera1.gameObject.SetActive (false);
														StationCamera2.gameObject.SetActive (false);
														FrontCamera.gameObject.SetActive (false);
													

														if (Application.loadedLevelName == "Subway") {
															ChangeEnginesSubway ();
														} else {
															ChangeEngines ();
															ToggleInsiteCabView (true);
														}
														
													}
				
																										
													
																										
			
			}

			else {
			
				// Outside a subway, the Engine button only changes the engine. ChangeEngines has
				// already reset the camera cycle to step 0.
				GUI.DrawTexture (new Rect (buttonWidth, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
				if (GUI.Button (new Rect (buttonWidth, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.Engine"))) {
					ChangeEngines ();
				}
				
				GUI.DrawTexture (new Rect (buttonWidth * 2, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
				if (GUI.Button (new Rect (buttonWidth * 2, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.Cars"))) {
					ChangeCars ();
				}
				
				
				
				
				
				// The kids scene skips steps 0 and 2, so it has no inside or rear view. Its car
				// sets 24 and 25 also skip step 1, which leaves ground, front and outside.
				if (TrainCameraIndex == 0 || TrainCameraIndex==2) {
					if(Application.loadedLevelName=="KidsScene"){TrainCameraIndex++;}
				}
				
				if (TrainCameraIndex == 0) {
					GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
					if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.Inside"))) {
						ToggleInsiteCabView (true);
						TrainCameraIndex++;
					}
				} else if (TrainCameraIndex == 1) {
					// Step 1 appears only for car sets that have an interior camera; for any other
					// set the index moves on within the same pass. Sets 22 and 23 use their own
					// wagon cameras. Sets 0, 3, 4 and 6 get the older coach interior, and sets 5,
					// 7 and 18 the modern one.
					if (CarIndex == 0 || CarIndex == 3 || CarIndex == 4 || CarIndex == 6 || CarIndex==4 || CarIndex==7 || CarIndex==18|| CarIndex==5|| CarIndex==22|| CarIndex==23) {
						GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
						if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.CoachView"))) {
							if (CarIndex == 0 || CarIndex == 3 || CarIndex == 4 || CarIndex == 6 || CarIndex==22 || CarIndex==23) {
								ToggleCoachCabView (false);
							} else if (CarIndex == 4 || CarIndex == 7 || CarIndex == 18 || CarIndex==5 || CarIndex==22 || CarIndex==23) {
								ToggleCoachCabView (true);
							}
							TrainCameraIndex++;
						}
					} else {
						TrainCameraIndex++;
					}
				} else if (TrainCameraIndex == 2) {
					GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
					if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.Rear"))) {
						ToggleRearView ();
						TrainCameraIndex++;
					}
				} else if (TrainCameraIndex == 3) {
					GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
					if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.Ground"))) {
						ToggleGroundView ();
						TrainCameraIndex++;
					}
				} else if (TrainCameraIndex == 4) {
					GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
					if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.FrontCamera"))) {
						FrontCameraView ();
						TrainCameraIndex++;
					}
				} else if (TrainCameraIndex == 5) {
					GUI.DrawTexture (new Rect (0, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Engine, ScaleMode.ScaleToFit, true, 0);
					// Step 5 returns to the exterior camera and restarts the cycle at step 0.
					if (GUI.Button (new Rect (0, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.Outside"))) {
						ToggleInsiteCabView (false);
						TrainCameraIndex = 0;
					}
				}
			}
			
			
			
			// Saves the truncated score and returns to scene 0, as the Escape and M keys also do.
			GUI.DrawTexture (new Rect (Screen.width - buttonWidth, (Screen.height - (buttonHeight / 2 + 20)), 40, 40), Exit, ScaleMode.ScaleToFit, true, 0);
			if (GUI.Button (new Rect (Screen.width - buttonWidth, (Screen.height - buttonHeight), buttonWidth, buttonHeight), thisLanguageManager.GetTextValue ("MobileGUI.Menu"))) {
                PlayerPrefs.SetInt("Score", (int)Score);
				Application.LoadLevel(0);
				
			}


		
			
			
		}
		
		
	}
	
	/// <summary>
	/// Switches the player's train to the front camera. It first clears the cabs and returns to the
	/// exterior view. It then switches between FrontCamera and CameraMain, unless the train is in a
	/// subway with FrontCamera already active.
	/// </summary>
	public void FrontCameraView()
	{
		if(IsOppositeTrain==false)
		{
			HideCabs();
			
			
			ToggleInsiteCabView(false);
			if(StationCamera2!=null)
			StationCamera2.gameObject.SetActive(false);
			if(StationCamera1!=null)
			StationCamera1.gameObject.SetActive(false);
			
			if(!Subway || !FrontCamera.gameObject.activeInHierarchy)
			{
				if(FrontCamera.gameObject.activeInHierarchy)
				{
					if(CameraMain!=null) {CameraMain.gameObject.SetActive(true);}

					FrontCamera.gameObject.SetActive(false);
				}
				else
				{
					if(CameraMain!=null){CameraMain.gameObject.SetActive(false);}
					
					FrontCamera.gameObject.SetActive(true);
				}
			}
		
		}


		
		
	}

	
	public void FixedUpdate()
	{


		// Adds distance to the shared score on each physics step. 0.000277778 is 1/3600, and speed
		// times 6 is the SpeedMPH figure computed in MobileGUI, so the score grows by that figure
		// per hour of play. Example: at speed 10 it gains about 0.0167 per second. Negative speeds
		// lower the score. Inside FixedUpdate, Time.deltaTime returns the fixed step.
		Score+=(Time.deltaTime*0.000277778f)*SplineCurvy.Speed*6;

		
	}

	/// <summary>
	/// Runs every frame. It keeps the cars spaced, then either copies the player's engine choice on
	/// an opposite train, or handles tunnel detection and keyboard input on the player's train.
	/// </summary>
	public void Update() {

		CartSpacer();

		if(IsOppositeTrain==true)
		{
			// Storing one below the player's engine lets ChangeEngines' increment land on the same
			// value. Example: the player on 24 makes this train store 23 and then show 24, and the
			// player on 0 gives -1, which also becomes 0.
			if(OppositeEngine.SelectedEngine!=SelectedEngine)
			{
			SelectedEngine=OppositeEngine.SelectedEngine-1;
			ChangeEngines();
			AdjustAnimationSpeed();
			}

		}
		else
		{


		 // City level: within 10 units of the tunnel start, the train switches to subway mode and
		 // the cab view; within 10 units of the exit, it switches back to the exterior view. Both
		 // checks repeat on every frame the train is in range.
		 if(Application.loadedLevelName=="City")
		{
		float DistanceToSubwayStart = Vector3.Distance(transform.position, SubwayStart.position);
		float DistanceToSubwayExit = Vector3.Distance(transform.position, SubwayExit.position);
		
			if(DistanceToSubwayStart <= 10)
			{

			
			Subway=true;
			HideCabs();
			
			
			ToggleInsiteCabView(true);
			
			}
			if(DistanceToSubwayExit <= 10)
			{
			
				Subway=false;

				ToggleInsiteCabView(false);
			
			}
		
			
		
		}

		if(Subway)
		{

			// Rain is forced off on every frame the train is underground.
			Rain.gameObject.SetActive(false);
		
		}

		if  (Input.GetKeyDown(KeyCode.Escape)) //USED BY ANDROID PHONES
		{
            PlayerPrefs.SetInt("Score", (int)Score);
			Application.LoadLevel(0);
		}
		
		// The remaining keys form a single else-if chain, so at most one of these actions runs per
		// frame, taken in this order of priority.
		if(Input.GetKeyDown (KeyCode.Space))
		{
			if(SplineCurvy.Speed!=0)
			{
				StopTrain();

				
			}
			else
			{
				StartTrain();
				
			}
			
		}
		
		
		else if  (Input.GetKeyDown(KeyCode.Escape))
		{


			if(SplineCurvy.Speed!=0)
			{
				StopTrain();
			}
			else
			{
				StartTrain();
			}
			
		}
		
		else if  (Input.GetKeyDown("1"))
		{

			

			// Key 1 switches between exterior and cab. From the main camera, or underground, it
			// opens the cab; otherwise it returns to the main camera.
			if(StationCamera2!=null){StationCamera2.gameObject.SetActive(false);}
			if(StationCamera1!=null){StationCamera1.gameObject.SetActive(false);}
			FrontCamera.gameObject.SetActive(false);
			
			if (CameraMain.gameObject.activeInHierarchy) {
				ToggleInsiteCabView (true);
		        }
			else if(Subway)
			{
               ToggleInsiteCabView(true);
		    }
			else
			{
				
				ToggleInsiteCabView(false);
			}
			
		}
		else if (Input.GetKeyDown("2")) {
			
			
				FrontCameraView();

			
		} 
		else if  (Input.GetKeyDown(KeyCode.M))
		{
            PlayerPrefs.SetInt("Score", (int)Score);
			Application.LoadLevel(0);
		}
		else if  (Input.GetKeyDown("3")) {
			// Key 3 alternates between the two station cameras and does nothing unless both are
			// assigned.
			if (StationCamera2 != null && StationCamera1 != null) {
				HideCabs ();
				
				
				

				if(CameraMain!=null){CameraMain.gameObject.SetActive(false);}
				FrontCamera.gameObject.SetActive(false);		
				
				if (StationCamera1.gameObject.activeInHierarchy) {
					StationCamera2.gameObject.SetActive (true);
					StationCamera1.gameObject.SetActive (false);
				} else {
					StationCamera1.gameObject.SetActive (true);
					StationCamera2.gameObject.SetActive (false);
				}
				
				
				
				
			}
			
		}
		
		else if(Input.GetKeyDown(KeyCode.RightControl))
		{
			PlayHorn();
			
		}
		
		else if(Input.GetKeyDown(KeyCode.LeftControl))
		{
			PlayHorn();
			
		}
		
		else if(Input.GetKeyDown(KeyCode.A))
		{
			GoSlower();
			
		}
		
		else if(Input.GetKeyDown(KeyCode.D))
		{
			
			GoFaster();
			
		}
		
		else if(Input.GetKeyDown (KeyCode.UpArrow))
		{
			

			// W, S and both arrow keys all move to the next engine; none of them steps backward.
			// The subway scene uses its own cycle and then reopens the cab view.
			if(Application.loadedLevelName=="Subway")
				{ChangeEnginesSubway();ToggleInsiteCabView(true);}
			else
				ChangeEngines();

		
			
		}
		
		
			
		else if(Input.GetKeyDown(KeyCode.W))
		{
		
			if(Application.loadedLevelName=="Subway")
				{ChangeEnginesSubway();ToggleInsiteCabView(true);}
				
			else{
				
			ChangeEngines();
			}
			
		}
		
		
		
		else if(Input.GetKeyDown(KeyCode.S))
		{
		
			if(Application.loadedLevelName=="Subway")
				{ChangeEnginesSubway();ToggleInsiteCabView(true);}
				
				else{
				
			ChangeEngines();
				}
			
		
		}
		
	
		
		else if(Input.GetKeyDown(KeyCode.DownArrow))
		{

			if(Application.loadedLevelName=="Subway")
				{ChangeEnginesSubway();ToggleInsiteCabView(true);}
				
				else{
				
			ChangeEngines();
				}
			
				
		
			
		}
		
		else if(Input.GetKeyDown(KeyCode.B))
		{
			
			
			PlayBell();
			
		}
		
		else if(Input.GetKeyDown(KeyCode.C))
		{
			
			ChangeCars();
			
		}

		
		// Runs for the player's train after input is handled, so animation rates pick up any speed
		// change made this frame.
		AdjustAnimationSpeed();
		
	}
	}



	public void PlayBell()
	{
		
		// A one-shot at volume scale 10 on this object's AudioSource, so it plays over the engine
		// loop without replacing its clip.
		audio.PlayOneShot(BellSound,10);
	}

	/// <summary>
	/// Moves to the next car set. It increments CarIndex, skips 26 unless engine 38 is selected,
	/// and wraps anything above 26 to 0. It then hides every set and shows the one CarIndex names.
	/// Callers that want set N store N-1 first.
	/// </summary>
	public void ChangeCars()
	{
		CarIndex++;
		
		// Set 26 belongs to engine 38 only. For other engines, 25 goes straight to 27, which the
		// next check wraps to 0.
		if (CarIndex == 26&&SelectedEngine!=38) {CarIndex++;}
		
		// Any value above 26 becomes 0, the blue coach set, including 99 plus one from engines
		// that store 99 in ChangeEngines. The first wrap on this instance adds one point.
		if (CarIndex > 26) {
			CarIndex = 0;
			if(!CarScoreEarned)
			{
				CarScoreEarned=true;
				Score++;
			}


		}

		// The kids scene uses only sets 24 and 25, and anything else becomes 24, so repeated
		// presses alternate between them. From 25, the path runs 26, then 27, then a wrap to 0,
		// which can also earn the car point, then 24.
		if(Application.loadedLevelName=="KidsScene")
		{
			if(CarIndex>25 || CarIndex<24)
			{
				CarIndex=24;
			}
		}
		

		
		
		// Every set is hidden before one is shown. After the clamps above, CarIndex is between 0
		// and 26, and each of those values has a branch below, so exactly one set is turned back
		// on.
		foreach (Transform element in FreightCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in RussianCoachesBlue) {element.gameObject.SetActive(false);}
		foreach (Transform element in RussianCoachesGreen) {element.gameObject.SetActive(false);}
		foreach (Transform element in RussianCoachesYellow) {element.gameObject.SetActive(false);}
		foreach (Transform element in RussianCoachesRed) {element.gameObject.SetActive(false);}
		foreach (Transform element in AmtrakCoaches) {element.gameObject.SetActive(false);}
		foreach (Transform element in Subways) {element.gameObject.SetActive(false);}
		foreach (Transform element in TubeStock1973) {element.gameObject.SetActive(false);}
		foreach (Transform element in PendolinoCoaches) {element.gameObject.SetActive(false);}
		foreach (Transform element in UnionPacificBoxCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in CPRailBoxCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in PathPA5) {element.gameObject.SetActive(false);}
		foreach (Transform element in FreightCarsBNSF) {element.gameObject.SetActive(false);}
		foreach (Transform element in AutoRackCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in TreeRackCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in OilCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in FlatCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in OreCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in TGVCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in BoxCarsRed) {
			element.gameObject.SetActive(false);}
		
		foreach (Transform element in WhiteTankCars) {element.gameObject.SetActive(false);}
		foreach (Transform element in FlatBedTractors) {element.gameObject.SetActive(false);}
		foreach (Transform element in WagonGreen) {element.gameObject.SetActive(false);}
		foreach (Transform element in WagonYellow) {element.gameObject.SetActive(false);}
		foreach (Transform element in ThomasCoaches) {element.gameObject.SetActive(false);}
		foreach (Transform element in KidsCrane) {element.gameObject.SetActive(false);}
		foreach (Transform element in RegioPanther) {element.gameObject.SetActive(false);}

		if (CarIndex == 0) {
			
			foreach (Transform element in RussianCoachesBlue) {element.gameObject.SetActive(true);}}
		else if (CarIndex == 22) {
			
			foreach (Transform element in WagonGreen) {element.gameObject.SetActive(true);}}
		
		else if (CarIndex == 23) {
			
			foreach (Transform element in WagonYellow) {element.gameObject.SetActive(true);}}

		else if (CarIndex == 24) {
			
			foreach (Transform element in ThomasCoaches) {element.gameObject.SetActive(true);}}

		else if (CarIndex == 25) {
			
			foreach (Transform element in KidsCrane) {element.gameObject.SetActive(true);}}

		else if (CarIndex == 26) {
			
			foreach (Transform element in RegioPanther) {element.gameObject.SetActive(true);}}
		
		else if (CarIndex == 1) {
			
			foreach (Transform element in FreightCars) {element.gameObject.SetActive(true);}}

		else if (CarIndex == 2) {
			foreach (Transform element in Subways) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 3) {
			foreach (Transform element in RussianCoachesRed) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 4) {
			foreach (Transform element in RussianCoachesGreen) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 5) {
			foreach (Transform element in AmtrakCoaches) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 6) {
			foreach (Transform element in RussianCoachesYellow) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 7) {
			foreach (Transform element in PendolinoCoaches) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 8) {
			foreach (Transform element in TubeStock1973) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 9) {
			foreach (Transform element in UnionPacificBoxCars) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 10) {
			foreach (Transform element in CPRailBoxCars) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 11) {
			foreach (Transform element in PathPA5) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 12) {
			foreach (Transform element in FreightCarsBNSF) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 13) {
			foreach (Transform element in AutoRackCars) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 14) {
			foreach (Transform element in TreeRackCars) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 15) {
			foreach (Transform element in OilCars) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 16) {
			foreach (Transform element in FlatCars) {element.gameObject.SetActive(true);}
		}

		else if (CarIndex == 17) {
			foreach (Transform element in OreCars) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 18) {
			foreach (Transform element in TGVCars) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 19) {
			foreach (Transform element in BoxCarsRed) {element.gameObject.SetActive(true);}
		}
		else if (CarIndex == 20) {
			foreach (Transform element in WhiteTankCars) {element.gameObject.SetActive(true);}
		}
		
		else if (CarIndex == 21) {
			
			foreach (Transform element in FlatBedTractors) {element.gameObject.SetActive(true);}}

		

		
		
		// Each car change ends by unloading unused assets and forcing a garbage collection.
		Cleanup();
	}
	
	/// <summary>
	/// Sets the far clip plane to 600 on the front, station, rear and most cab cameras of the
	/// player's train. The station cameras are optional and are skipped when null; the others must
	/// be assigned.
	/// </summary>
	public void IncreaseViewDistance()
	{
		if(IsOppositeTrain==false)
		{
			FrontCamera.farClipPlane=600;
			
			if(StationCamera1!=null){StationCamera1.farClipPlane=600;}
			
			if(StationCamera2!=null){StationCamera2.farClipPlane=600;}
			
			CameraTEP70.farClipPlane=600;
			CameraTE7.farClipPlane=600;
			CameraC36.farClipPlane=600;
			CameraHudsonNY.farClipPlane=600;
			CameraEP1.farClipPlane=600;
			CameraDash9.farClipPlane=600;
			
			CameraTEP70.farClipPlane=600;
			CameraTE7.farClipPlane=600;
			CameraC36.farClipPlane=600;
			CameraDash9.farClipPlane=600;
			CameraHudsonNY.farClipPlane=600;
			CameraHudson.farClipPlane=600;
			CameraEP1.farClipPlane=600;
			CameraSD70.farClipPlane=600;
			CameraGP30.farClipPlane=600;
			CameraGE70.farClipPlane=600;
			CameraP42.farClipPlane=600;
			CameraGP38.farClipPlane=600;
			CameraR142.farClipPlane=600;
			CameraSD40.farClipPlane=600;
			CameraSteam444.farClipPlane=600;
			CameraFlyingScotsman.farClipPlane=600;
			Camera390.farClipPlane=600;
			Camera1973TubeStock.farClipPlane=600;
			CameraPathPA5.farClipPlane=600;
			CameraTGM3.farClipPlane=600;
			CameraCHS4.farClipPlane=600;
			CameraALCORSC3.farClipPlane=600;
			CameraSD7.farClipPlane=600;
			Camera060.farClipPlane=600;
			Camera460.farClipPlane=600;
			CameraRear.farClipPlane=600;
			CameraPrussianT18.farClipPlane=600;
		}
	}
	
	/// <summary>
	/// Resets the player's train to the exterior view. It switches off a fixed set of cameras and
	/// the Dash9 cab, turns CameraMain on unless the train is in a subway, and deactivates every
	/// active object under CabTextures and the childless objects under AllCabs. A UnityException
	/// anywhere in the block is logged and stops the remaining steps; other exceptions propagate.
	/// </summary>
	public void HideCabs()
	{
		if(IsOppositeTrain==false)
		{
	
		
		
		try {
			
			CameraTEP70.gameObject.SetActive(false);
			CameraTE7.gameObject.SetActive(false);
			CameraC36.gameObject.SetActive(false);
			CameraHudsonNY.gameObject.SetActive(false);
			CameraEP1.gameObject.SetActive(false);
			CameraDash9.gameObject.SetActive(false);
			CabDash9.gameObject.SetActive(false);
			CameraGE70.gameObject.SetActive(false);
			CameraMalard.gameObject.SetActive(false);
			CameraCoachPoland.gameObject.SetActive(false);
			Camera060.gameObject.SetActive(false);
			Camera460.gameObject.SetActive(false);
			CameraSteam444.gameObject.SetActive(false);
			CameraPrussianT18.gameObject.SetActive(false);
			CameraRear.gameObject.SetActive(false);
			CameraWagonGreen.gameObject.SetActive(false);
			CameraWagonYellow.gameObject.SetActive(false);
			this.GroundCamera.gameObject.SetActive(false);
			FrontCamera.gameObject.SetActive(false);
			CameraRegioPanter.gameObject.SetActive(false);
			if(!Subway)CameraMain.gameObject.SetActive(true);


			Component[] TextureSections;
			// GetComponentsInChildren returns the root itself and, by default, only active
			// objects. The root is skipped so the CabTextures container itself stays on.
			TextureSections  = CabTextures.GetComponentsInChildren(typeof(Transform));
			
			foreach( Transform Section in TextureSections) 
			{
				if (Section != CabTextures.transform)
				{
					Section.gameObject.SetActive(false);
				}
			}
			
			
			Component[] CabSections;
			// Only transforms with no children are switched off, so the grouping objects under
			// AllCabs stay active.
			CabSections  = AllCabs.GetComponentsInChildren(typeof(Transform));
			
			foreach( Transform Cab in CabSections) 
			{
				if (Cab != AllCabs.transform && Cab.childCount==0)
				{
					Cab.gameObject.SetActive(false);
				}
			}
			
		
			
		}
		


		catch(UnityException ex) {
			Debug.Log(ex);
		}

		}



		
	}
	
	
	/// <summary>
	/// Unloads unused assets, then forces a garbage collection. A single ChangeEngines call reaches
	/// this twice: once through ChangeCars and once at its own end.
	/// </summary>
	public void Cleanup()
	{
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Moves to the next engine. It hides all 39 engines, resets the views and tenders, advances
	/// SelectedEngine with scene-specific wrapping, and turns on that engine's tender and default
	/// car set. It then refreshes sound and steam and finally shows the engine. Regular scenes
	/// cycle through 0 to 31, then 38, then wrap to 0; the kids scene cycles through 32 to 37.
	/// </summary>
	public void ChangeEngines()
	{
	
		
		TrainCameraIndex=0;
		

		
		Engines[0].gameObject.SetActive(false);
		Engines[1].gameObject.SetActive(false);
		Engines[2].gameObject.SetActive(false);
		Engines[3].gameObject.SetActive(false);
		Engines[4].gameObject.SetActive(false);
		Engines[5].gameObject.SetActive(false);
		Engines[6].gameObject.SetActive(false);
		Engines[7].gameObject.SetActive(false);
		Engines[8].gameObject.SetActive(false);
		Engines[9].gameObject.SetActive(false);
		Engines[10].gameObject.SetActive(false);
		Engines[11].gameObject.SetActive(false);
		Engines[12].gameObject.SetActive(false);
		Engines[13].gameObject.SetActive(false);
		Engines[14].gameObject.SetActive(false);
		Engines[15].gameObject.SetActive(false);
		Engines[16].gameObject.SetActive(false);
		Engines[17].gameObject.SetActive(false);
		Engines[18].gameObject.SetActive(false);
		Engines[19].gameObject.SetActive(false);
		Engines[20].gameObject.SetActive(false);
		Engines[21].gameObject.SetActive(false);
		Engines[22].gameObject.SetActive(false);
		Engines[23].gameObject.SetActive(false);
		Engines[24].gameObject.SetActive(false);
		Engines[25].gameObject.SetActive(false);
		Engines[26].gameObject.SetActive(false);
		Engines[27].gameObject.SetActive(false);
		Engines[28].gameObject.SetActive(false);
		Engines[29].gameObject.SetActive(false);
		Engines[30].gameObject.SetActive(false);
		Engines[31].gameObject.SetActive(false);
		Engines[32].gameObject.SetActive(false);
		Engines[33].gameObject.SetActive(false);
		Engines[34].gameObject.SetActive(false);
		Engines[35].gameObject.SetActive(false);
		Engines[36].gameObject.SetActive(false);
		Engines[37].gameObject.SetActive(false);
		Engines[38].gameObject.SetActive(false);



		// Cab views are cleared except in the subway scene, where the caller opens the right cab
		// straight afterward.
		if(Subway == false || Application.loadedLevelName=="City")
		{
		HideCabs();
		}


		if(IsOppositeTrain==false)
		{
			if(StationCamera2!=null){StationCamera2.gameObject.SetActive(false);}
			if(StationCamera1!=null){StationCamera1.gameObject.SetActive(false);}
			FrontCamera.gameObject.SetActive(false);
		}
		
		// All tenders go off here. The new engine's tender, if it has one, is turned on after
		// SelectedEngine advances, which is the state GetTenderActive and CartSpacer see.
		Tender.gameObject.SetActive(false);
		TenderGreen.gameObject.SetActive(false);
		EmdF9B.gameObject.SetActive(false);
		TenderMalard.gameObject.SetActive(false);
		TenderNYCHudson.gameObject.SetActive(false);
		TenderChallenger.gameObject.SetActive(false);
		TenderBaldwin.gameObject.SetActive(false);
		TenderNorthern.gameObject.SetActive(false);
		ToyTenderBlue.gameObject.SetActive(false);
		ToyTenderGreen.gameObject.SetActive(false);
		ToyTenderRed.gameObject.SetActive(false);
		
		

		
		// Increment first, then wrap. In the kids scene, 38 goes back to 32. Elsewhere, 39 wraps
		// to 0 and grants the one-time engine point, and 32 to 37 jump to 38, so the toy engines
		// are reached only in the kids scene.
		SelectedEngine++;
		
		if(Application.loadedLevelName=="KidsScene")
		{

			if(SelectedEngine>37)
			{
				SelectedEngine=32;
			}
		}
		else
		{
			if (SelectedEngine >	38) { SelectedEngine = 0; 
				if(!EngineScoreEarned)
				{
						EngineScoreEarned=true;
						Score++;
				}
				
				
			}
			
			else if(SelectedEngine>31 && SelectedEngine<38)
			{SelectedEngine = 38;}
			
			
		}
		
		
		
		//Spawn Tenders if Required
		
		
		if(SelectedEngine==2)
		{ Tender.gameObject.SetActive(true);}
		
		else if(SelectedEngine==30)
		{
			TenderBaldwin.gameObject.SetActive(true);
		}
		else if(SelectedEngine==31)
		{
			TenderNorthern.gameObject.SetActive(true);
		}

		
		else if(SelectedEngine==33)
		{
			ToyTenderGreen.gameObject.SetActive(true);
		}
		
		else if(SelectedEngine==34)
		{
			ToyTenderRed.gameObject.SetActive(true);
		}
		
		else if(SelectedEngine==35)
		{
			ToyTenderBlue.gameObject.SetActive(true);
		}

		else if(SelectedEngine==12)
		{ TenderGreen.gameObject.SetActive(true);}
		
		else if(SelectedEngine==24)
		{ EmdF9B.gameObject.SetActive(true);}

		else if(SelectedEngine==25)
		{ TenderMalard.gameObject.SetActive(true);}
		
		else if(SelectedEngine==17)
		{ TenderNYCHudson.gameObject.SetActive(true);}
		
		else if(SelectedEngine==28)
		{ TenderChallenger.gameObject.SetActive(true);}

		//ENgine Specific Cars
		
		if(SelectedEngine==13)
		{CarIndex=1;}
		
		else if (CarIndex == 1)
		{CarIndex++;}
			
			// Default car set per engine, stored one below the wanted set because ChangeCars
			// increments. Engine 13 stores 1 to get the subway cars, set 2. Engine 38 stores 25 to
			// get set 26, and 99 wraps to 0, the blue coaches. An engine with no entry keeps its
			// current CarIndex, with a current 1 bumped to 2, and ChangeCars moves one set on from
			// there.
			if(SelectedEngine==16)
			{CarIndex=4;}
			
			else if(SelectedEngine==6)
			{CarIndex=3;}
		
		else if(SelectedEngine==38)
		{CarIndex=25;}
			
			else if(SelectedEngine==30)
			{CarIndex=3;}
			
			else if(SelectedEngine==31)
			{CarIndex=3;}

		
			else if(SelectedEngine==32)
			{CarIndex=23;}
			
			else if(SelectedEngine==33)
			{CarIndex=23;}
			
			else if(SelectedEngine==34)
			{CarIndex=24;}
			
			else if(SelectedEngine==35)
			{CarIndex=23;}
			
			else if(SelectedEngine==36)
			{CarIndex=23;}
			
			else if(SelectedEngine==37)
			{CarIndex=24;}
		
			else if(SelectedEngine==15)
			{CarIndex=9;}
			
			else if(SelectedEngine==9)
			{CarIndex=8;}
			
			else if(SelectedEngine==10)
			{CarIndex=0;}
			
			else if(SelectedEngine==0)
			{CarIndex=14;}
			
			else if(SelectedEngine==17)
			{CarIndex=21;}
			
			else if(SelectedEngine==11)
			{CarIndex=9;}
			
			else if(SelectedEngine==14)
			{CarIndex=99;}
			
			else if(SelectedEngine==4)
			{CarIndex=19;}
			
			else if(SelectedEngine==2)
			{CarIndex=3;}
			
			else if(SelectedEngine==1)
			{CarIndex=18;}
			
			else if(SelectedEngine==3)
			{CarIndex=2;}
			
			else if(SelectedEngine==7)
			{CarIndex=2;}
			
			else if(SelectedEngine==5)
			{CarIndex=11;}
			
			else if(SelectedEngine==12)
			{CarIndex=21;}
			
			else if(SelectedEngine==18)
			{CarIndex=6;}
			
			else if(SelectedEngine==19)
			{CarIndex=7;}
			
			else if(SelectedEngine==20)
			{CarIndex=10;}
			
			else if(SelectedEngine==21)
			{CarIndex=20;}
			
			else if(SelectedEngine==22)
			{CarIndex=11;}
			
			else if(SelectedEngine==23)
			{CarIndex=16;}
			
			else if(SelectedEngine==24)
			{CarIndex=5;}
			
			else if(SelectedEngine==25)
			{CarIndex=99;}
			
			else if(SelectedEngine==26)
			{CarIndex=15;}
			
			else if(SelectedEngine==27)
			{CarIndex=17;}
			
			else if(SelectedEngine==28)
			{CarIndex=99;}
			
			else if(SelectedEngine==29)
			{CarIndex=22;}

		ChangeCars();




				// EngineChanged lets PlayEngineSound skip its first early-return check once, right
				// after an engine change.
				EngineChanged=true;
				PlayEngineSound();
				RegulateBottomSteam();
				// The engine is shown last, after SelectedEngine has been advanced and wrapped
				// into 0 to 38.
				Engines[SelectedEngine].gameObject.SetActive(true);
				
				// This runs after the engine is made active, while PlayEngineSound's own stop at
				// zero speed ran before that.
				if(SplineCurvy.Speed==0)
				{
					StopTrainAnimations();
				}


		Cleanup();
		
		
	}
	
	/// <summary>
	/// Stops the Animation on each of the first 42 TrainAnimations entries. The array needs at
	/// least 42 entries, each with an Animation component.
	/// </summary>
	public void StopTrainAnimations()
	{
		TrainAnimations[0].animation.Stop();
		
		TrainAnimations[1].animation.Stop();
		TrainAnimations[2].animation.Stop();
		TrainAnimations[3].animation.Stop();
		TrainAnimations[4].animation.Stop();
		TrainAnimations[5].animation.Stop();
		TrainAnimations[6].animation.Stop();
		TrainAnimations[7].animation.Stop();
		TrainAnimations[8].animation.Stop();
		TrainAnimations[9].animation.Stop();
		TrainAnimations[10].animation.Stop();
		TrainAnimations[11].animation.Stop();
		TrainAnimations[12].animation.Stop();
		TrainAnimations[13].animation.Stop();
		TrainAnimations[14].animation.Stop();
		TrainAnimations[15].animation.Stop();
		TrainAnimations[16].animation.Stop();
		TrainAnimations[17].animation.Stop();
		TrainAnimations[18].animation.Stop();
		TrainAnimations[19].animation.Stop();
		TrainAnimations[20].animation.Stop();
		TrainAnimations[21].animation.Stop();
		TrainAnimations[22].animation.Stop();
		TrainAnimations[23].animation.Stop();
		TrainAnimations[24].animation.Stop();
		TrainAnimations[25].animation.Stop();
		TrainAnimations[26].animation.Stop();
		TrainAnimations[27].animation.Stop();
		TrainAnimations[28].animation.Stop();
		TrainAnimations[29].animation.Stop();
		TrainAnimations[30].animation.Stop();
		TrainAnimations[31].animation.Stop();
		TrainAnimations[32].animation.Stop();
		TrainAnimations[33].animation.Stop();
		TrainAnimations[34].animation.Stop();
		TrainAnimations[35].animation.Stop();
		TrainAnimations[36].animation.Stop();
		TrainAnimations[37].animation.Stop();
		TrainAnimations[38].animation.Stop();
		TrainAnimations[39].animation.Stop();
		TrainAnimations[40].animation.Stop();
		TrainAnimations[41].animation.Stop();

	}


	/// <summary>
	/// Plays the default clip on the same 42 entries. PlayEngineSound calls it whenever a moving
	/// train gets a new engine clip.
	/// </summary>
	public void StartTrainAnimations()
	{
		TrainAnimations[0].animation.Play();
		TrainAnimations[1].animation.Play();
		TrainAnimations[2].animation.Play();
		TrainAnimations[3].animation.Play();
		TrainAnimations[4].animation.Play();
		TrainAnimations[5].animation.Play();
		TrainAnimations[6].animation.Play();
		TrainAnimations[7].animation.Play();
		TrainAnimations[8].animation.Play();
		TrainAnimations[9].animation.Play();
		TrainAnimations[10].animation.Play();
		TrainAnimations[11].animation.Play();
		TrainAnimations[12].animation.Play();
		TrainAnimations[13].animation.Play();
		TrainAnimations[14].animation.Play();
		TrainAnimations[15].animation.Play();
		TrainAnimations[16].animation.Play();
		TrainAnimations[17].animation.Play();
		TrainAnimations[18].animation.Play();
		TrainAnimations[19].animation.Play();
		TrainAnimations[20].animation.Play();
		TrainAnimations[21].animation.Play();
		TrainAnimations[22].animation.Play();
		TrainAnimations[23].animation.Play();
		TrainAnimations[24].animation.Play();
		TrainAnimations[25].animation.Play();
		TrainAnimations[26].animation.Play();
		TrainAnimations[27].animation.Play();
		TrainAnimations[28].animation.Play();
		TrainAnimations[29].animation.Play();
		TrainAnimations[30].animation.Play();
		TrainAnimations[31].animation.Play();
		TrainAnimations[32].animation.Play();
		TrainAnimations[33].animation.Play();
		TrainAnimations[34].animation.Play();
		TrainAnimations[35].animation.Play();
		TrainAnimations[36].animation.Play();
		TrainAnimations[37].animation.Play();
		TrainAnimations[38].animation.Play();
		TrainAnimations[39].animation.Play();
		TrainAnimations[40].animation.Play();
		TrainAnimations[41].animation.Play();

	}


	/// <summary>
	/// Shows the low-speed steam effect only for engines 17, 2, 6, 12, 25, 28, 29 and 30, and only
	/// at speeds from -6 to 6, standstill included. In every other case it is hidden. Within this
	/// class it is re-evaluated only by GoFaster, GoSlower and ChangeEngines.
	/// </summary>
	public void RegulateBottomSteam()
	{

		if(SplineCurvy.Speed>6 || SplineCurvy.Speed<-6)
		{
			BottomSteam.gameObject.SetActive(false);
		}
		else
		{

			if(SelectedEngine==17 || SelectedEngine==2 || SelectedEngine==6|| SelectedEngine== 12 || SelectedEngine==25|| SelectedEngine== 28 || SelectedEngine==29 || SelectedEngine==30)
			{
				BottomSteam.gameObject.SetActive(true);
				
				
			}
			else
			{
				
					BottomSteam.gameObject.SetActive(false);
			}
		}

	}
	/// <summary>
	/// Picks the looping engine clip on this object's AudioSource from the engine's class and speed
	/// band, and leaves a clip that already matches alone so it does not restart. Steam engines
	/// switch clips at 11, 18 and 25; subway-type engines at 9; all others use five diesel clips
	/// switching at 7, 14, 21 and 28. Volume rises with each band. At zero, it plays the class's
	/// idle clip and stops the animations. Example: a diesel at speed 15 plays EMD4 at volume 0.6.
	/// </summary>
	public void PlayEngineSound()
	{
		// Early exit for speeds beyond ±2: if the subway medium or fast clip already matches the
		// band it would pick, nothing changes. EngineChanged bypasses this check once after an
		// engine change.
		if(SplineCurvy.Speed> 2.0f || SplineCurvy.Speed<-2)
		
		{
		


			if(EngineChanged==false)
			{

					if((SplineCurvy.Speed < 9.0f && SplineCurvy.Speed>-9)  && audio.clip==SubwayMedium) return;
					else if((SplineCurvy.Speed >= 9.0f || SplineCurvy.Speed<=-9)  && audio.clip==SubwayFast) return;
			}
		}
		
			EngineChanged=false;

				if ( SplineCurvy.Speed != 0 )
				{
					
					/////////////////////
					//Steam///////
					///////////////

					if(SelectedEngine==2 || SelectedEngine==6 || SelectedEngine==12|| SelectedEngine==17 || SelectedEngine==25|| SelectedEngine== 28 || SelectedEngine==29 || SelectedEngine==30 || SelectedEngine==31 || SelectedEngine==32 || SelectedEngine==33 || SelectedEngine==34 || SelectedEngine==35 || SelectedEngine==36)
					{
						if(SplineCurvy.Speed<11 && SplineCurvy.Speed>-11)
						{	
						 // Returning here when the clip already matches also skips
						 // StartTrainAnimations at the end, so animations restart only on a change
						 // of band.
						 if(audio.clip==SteamLow)return;
						 
							 audio.volume=.2f;
							 audio.clip=SteamLow;
							 audio.Play();
							

						}
						else if(SplineCurvy.Speed<18 && SplineCurvy.Speed>-18)
						{	
							 if(audio.clip==SteamMedium)return;
							 
							 audio.volume=.25f;
							 audio.clip=SteamMedium;
							 audio.Play();
							
							
						}
						else if(SplineCurvy.Speed<25 && SplineCurvy.Speed>-25)
						{	
								if(audio.clip==SteamFast)return;
								
								audio.volume=.30f;
								audio.clip=SteamFast;
								audio.Play();
							
							
						}
						else
						{	
								if(audio.clip==SteamVeryFast)return;
								
								audio.volume=.35f;
								audio.clip=SteamVeryFast;
								audio.Play();
							
							
						}
					
					}
					
					else if(SelectedEngine==13 || SelectedEngine==18 || SelectedEngine==3 || SelectedEngine==19 || SelectedEngine==20 || SelectedEngine==8 || SelectedEngine==27)
					{

						// Subway-type engines (13, 18, 3, 19, 20, 8, 27) also keep the separate
						// trundle source playing and use a fixed volume of 0.1.
						if(TrainTrundleSound!=null) {   if(TrainTrundleSound.isPlaying==false) TrainTrundleSound.Play();}
						audio.volume=.1f;
							 
							
							
						if(SplineCurvy.Speed<9 && SplineCurvy.Speed>-9)
						{	if(audio.clip==SubwayMedium)return;
									audio.clip=SubwayMedium;
									audio.Play();
							
							
						}
						else
						{	if(audio.clip==SubwayFast)return;
							audio.clip=SubwayFast;
							audio.Play();
								
							
						}
						
					}
					
					else
					{
							// Every engine not listed in the two branches above is treated as a
							// diesel, and it too keeps the trundle source playing.
							if(TrainTrundleSound!=null) {   if(TrainTrundleSound.isPlaying==false) TrainTrundleSound.Play();}
						
						
					/////////////
					//Diesels
					///////////////

						if(SplineCurvy.Speed<7 && SplineCurvy.Speed>-7)
						{	if(audio.clip==EMD2) return;
							audio.volume=.4f;
							audio.clip=EMD2;
							audio.Play();
							
						}
						else if(SplineCurvy.Speed<14 && SplineCurvy.Speed>-14)
						{	if(audio.clip==EMD3)return;
									
							audio.volume=.5f;
							audio.clip=EMD3;
							audio.Play();
							
							
						}
						else if(SplineCurvy.Speed<21 && SplineCurvy.Speed>-21)
						{	if(audio.clip==EMD4)return;
								
							audio.volume=.6f;	
							audio.clip=EMD4;
							audio.Play();
							
							
						}
						else if(SplineCurvy.Speed<28 && SplineCurvy.Speed>-28)
						{	if(audio.clip==EMD5)return;
							
							audio.volume=.7f;
							audio.clip=EMD5;
							audio.Play();
							
							
						}
						else
						{	if(audio.clip==EMD6)return;
							
							audio.volume=.9f;
							audio.clip=EMD6;
							audio.Play();
							
							
						}
						
					}
					
					
					StartTrainAnimations();
					
					
				}
				else
				{
				// At standstill the trundle source stops, and the idle clip is reassigned and
				// restarted on every call, with no matching-clip check as in the moving bands.
				if(TrainTrundleSound!=null) TrainTrundleSound.Stop();

					if(SelectedEngine==2 || SelectedEngine==6 || SelectedEngine==12|| SelectedEngine==17 || SelectedEngine==25|| SelectedEngine== 28 || SelectedEngine==29 || SelectedEngine==30)
					{	
						audio.volume=.8f;	
							audio.clip=SteamIdleSound;
							audio.Play();
						
					}
					else if(SelectedEngine==13 || SelectedEngine==18 || SelectedEngine==3 || SelectedEngine==8 || SelectedEngine==19 || SelectedEngine==20)
					{	
						audio.volume=.8f;	
							audio.clip=SubwayIdle;
							audio.Play();
						
					}
					else
					{
						audio.volume=.3f;	

                        audio.clip = EMD1;
                        audio.Play();
					}
			
						StopTrainAnimations();
						
				}
				
				
		

	}

	/// <summary>
	/// Steam engines, here including the toy engines 31 to 36, get the steam horn; every other
	/// engine gets the regular horn. Both play as one-shots at volume scale 10 over the engine
	/// loop.
	/// </summary>
	public void PlayHorn()
	{
		if(SelectedEngine==2 || SelectedEngine==6 || SelectedEngine==12|| SelectedEngine==17 || SelectedEngine==25|| SelectedEngine== 28 || SelectedEngine==29 || SelectedEngine==30 || SelectedEngine==31 || SelectedEngine==32 || SelectedEngine==33 || SelectedEngine==34 || SelectedEngine==35 || SelectedEngine==36)
			audio.PlayOneShot(SteamHornSound,10);
		else
			audio.PlayOneShot(HornSound,10);

	}
	
}
