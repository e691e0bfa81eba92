using UnityEngine;
using System.Xml.XPath;

/// <summary>
/// Applies per-scene render settings from the saved "PerformanceLevel" and restores the saved
/// day/night and rain state. The day/night button cycles Day, Day+Rain, Night, Night+Rain, then
/// back to Day, and it tells the two day states apart only by ButtonText.
/// </summary>
[System.Serializable]

public class SceneManager : MonoBehaviour
{       
    public Material dayMaterial = null;
    public Material nightMaterial = null;
    public Transform Rain;
	string ButtonText;
	public float duration = 1.0F;
	public Color colorBlack = Color.grey;
    public Color colorWhite = Color.white;
    public Light TrainLight;
    public Light TrainLight2;
    public Light[] SpotLights;
    public MeshRenderer NightTimeWater1;
    public MeshRenderer NightTimeWater2;
    public MeshRenderer DayTimeWater1;
    public MeshRenderer DayTimeWater2;
    public Texture Lights;
    public Texture NightIcon;
	private bool Subway = false;
	LanguageManager thisLanguageManager;

    /// <summary>
    /// Order matters: quality is applied first, then the Subway overrides, then the saved night and
    /// rain settings, which can overwrite what Subway set.
    /// </summary>
    void Start()
    {
		thisLanguageManager = LanguageManager.Instance;
		Resources.UnloadUnusedAssets();
		ButtonText= thisLanguageManager.GetTextValue("MobileGUI.Day");
        colorWhite = Color.white;
        TrainLight.gameObject.SetActive(false);
        TrainLight2.gameObject.SetActive(false);

        if (SpotLights[0])
        {
            SpotLights[0].enabled = false;
            SpotLights[1].enabled = false;
            SpotLights[2].enabled = false;
        }
        if (NightTimeWater1)
        {
            NightTimeWater1.gameObject.SetActive(false);
            DayTimeWater1.gameObject.SetActive(true);
        }
        if (NightTimeWater2)
        {
            NightTimeWater2.gameObject.SetActive(false);
            DayTimeWater2.gameObject.SetActive(true);
        }
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
		// A missing key returns "", which matches no branch below, so render and quality settings
		// keep their scene defaults.
		string perf = PlayerPrefs.GetString("PerformanceLevel");

		if (perf == "Medium") {
			if (Camera.mainCamera != null){
				Camera.mainCamera.renderingPath = RenderingPath.Forward;
				if(Terrain.activeTerrain != null){
					Terrain.activeTerrain.basemapDistance = 60f;
					if(Application.loadedLevelName == "Desert"){
						Terrain.activeTerrain.basemapDistance = 250f;
					}
				}
			}
		} else if (perf == "Low" || perf == "Very Low") {
			if (Camera.mainCamera != null){
				//keep forward rendering on desert, farm and kids scenes
				if(Application.loadedLevelName == "Desert" && perf != "Very Low"){
					Camera.mainCamera.renderingPath = RenderingPath.Forward;
				}else if(Application.loadedLevelName == "FarmLand" && perf != "Very Low"){
					Camera.mainCamera.renderingPath = RenderingPath.Forward;
				}else if(Application.loadedLevelName == "KidsScene" && perf != "Very Low"){
					Camera.mainCamera.renderingPath = RenderingPath.Forward;
				}else{
					Camera.mainCamera.renderingPath = RenderingPath.VertexLit;
					//set far clip 
					if(Application.loadedLevelName == "City"){
						Camera.mainCamera.farClipPlane = 200f;
					}else if(Application.loadedLevelName == "FarmLand"){
						Camera.mainCamera.farClipPlane = 400f;
					}else if(Application.loadedLevelName == "KidsScene"){
						Camera.mainCamera.farClipPlane = 400f;
					}else if(Application.loadedLevelName == "AirportRun"){
						Camera.mainCamera.farClipPlane = 400f;
					}else if(Application.loadedLevelName == "MountainPass"){
						Camera.mainCamera.farClipPlane = 300f;
					}else if(Application.loadedLevelName == "Subway"){
						Camera.mainCamera.farClipPlane = 200f;
					}
				}

				if(perf == "Very Low"){
					// This scales whatever far clip the camera already has. City goes from 200 to
					// 140, and an unlisted scene scales its own inspector value.
					Camera.mainCamera.farClipPlane = Camera.mainCamera.farClipPlane * 0.7f;
				}
				if(Terrain.activeTerrain != null){
					//desert needs the terrain texture
					if(Application.loadedLevelName == "Desert"){
						Terrain.activeTerrain.basemapDistance = 250f;
					}
					else if(Application.loadedLevelName == "FarmLand"){
						Terrain.activeTerrain.basemapDistance = 60f;
					}else if(Application.loadedLevelName == "KidsScene"){
						Terrain.activeTerrain.basemapDistance = 60f;
					}else{
						Terrain.activeTerrain.basemapDistance = 0f;
					}
				}
			}
		} else if (perf == "High") {
			if (Camera.mainCamera != null){
				Camera.mainCamera.renderingPath = RenderingPath.Forward;
				if(Terrain.activeTerrain != null){
					Terrain.activeTerrain.basemapDistance = 430f;
				}
				Camera.mainCamera.farClipPlane = 430f;
				//disable fog for performance
				RenderSettings.fog=false;
			}
		}

		if (perf == "Low") {
			// With false, quality changes that are costly to apply are not applied immediately.
			QualitySettings.SetQualityLevel(1, false);
		} else if (perf == "Medium") {
			QualitySettings.SetQualityLevel(2, false);
		} else if (perf == "High") {
			QualitySettings.SetQualityLevel(3, false);
		} else if (perf == "Very Low") {
			QualitySettings.SetQualityLevel(0, false);
		}

		//in subway there is not much visible so we set it to vertex lit always
		if (Application.loadedLevelName == "Subway" && Camera.mainCamera != null) {
			Camera.mainCamera.renderingPath = RenderingPath.VertexLit;
			RainOff();
		}


		if (Application.loadedLevelName == "Subway"){
			// Subway must be set before Night(), so Night() leaves the train lights off here.
			Subway = true; 
			Night();
		}else{
			Subway = false;
		}



        //Set the day night cycle to what is was for last session
		if (PlayerPrefs.GetString ("Night") != null) {
			if (PlayerPrefs.GetString ("Night") == "True") {
				Night ();
			} else {
				Day ();
			}
		}
		//Set the rain on off to what is was for last session
		if (PlayerPrefs.GetString ("Rain") != null) {
			// Values other than "True" or "False", including a missing key, match neither, so rain
			// stays as it is.
			if (PlayerPrefs.GetString ("Rain") == "True"){
				RainOn();
			}
			if(PlayerPrefs.GetString ("Rain") == "False"){
				RainOff();
			}
		} else {
			RainOff();
		}
    }

	/// <summary>
	/// Returns the far clip expected for the level. The Very Low 0.7 factor is not applied here,
	/// and unlisted scenes (KidsScene included) or a missing level give 0.
	/// </summary>
	public int GetFarClipPlane (){
		string perf = PlayerPrefs.GetString("PerformanceLevel");
		if (perf == "Medium") {
			return 430;
		} else if (perf == "Low" || perf == "Very Low") {
			if (Application.loadedLevelName == "Desert") {
				return 430;
			} else if (Application.loadedLevelName == "City") {
				return 200;
			} else if (Application.loadedLevelName == "FarmLand") {
				return 400;
			} else if (Application.loadedLevelName == "AirportRun") {
				return 400;
			} else if (Application.loadedLevelName == "MountainPass") {
				return 300;
			} else if (Application.loadedLevelName == "Subway") {
				return 200;
			}
		} else if (perf == "High") {
				return 430;
		}
		return 0;
	}

	void OnDisable () {
		//Has to be disabled (Rain is a child of SceneManager) 
		if (Rain != null) {
			Rain.gameObject.SetActive (false);
		}
	}


	/// <summary>
	/// On first enable Unity calls this before Start, so thisLanguageManager is still null. That is
	/// why Night, Day and RainOn guard the ButtonText update.
	/// </summary>
	void OnEnable () {
		//Set the day night cycle to what is was for last session
		if (PlayerPrefs.GetString ("Night") != null) {
			if (PlayerPrefs.GetString ("Night") == "True") {
				Night ();
			} else {
				Day ();
			}
		}
		//Set the rain on off to what is was for last session
		if (PlayerPrefs.GetString ("Rain") != null) {
			if (PlayerPrefs.GetString ("Rain") == "True"){
				RainOn();
			}
			if(PlayerPrefs.GetString ("Rain") == "False"){
				RainOff();
			}
		} else {
			RainOff();
		}

	}



 
	void Update(){
		// The pref is re-read every frame, so any code that writes "Rain" drives the Rain object.
		// A missing or other value leaves it untouched.
		if (PlayerPrefs.GetString ("Rain") != null) {
			if (PlayerPrefs.GetString ("Rain") == "True"){
				Rain.gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetString ("Rain") == "False"){
				Rain.gameObject.SetActive(false);
			}
		}
		if (Input.GetKeyDown (KeyCode.LeftAlt)) {
			TrainLights ();
		}
		if (Input.GetKeyDown (KeyCode.RightAlt)) {
			TrainLights ();
		}	
		if(Input.GetKeyDown(KeyCode.N)){
			// Toggles only when the skybox is exactly one of the two materials. Any other skybox
			// ignores N.
			if (RenderSettings.skybox == dayMaterial) {
				Night();
			} else if (RenderSettings.skybox == nightMaterial) {
				Day();
			}
		}
	}

	void OnGUI()
    {
		// Six columns across the screen less a 20 px margin. Width 1280 gives space 210 and height
		// 740 gives h 120. Buttons sit in columns 3 and 4 of the bottom row.
		int space = (Screen.width-20)/6;
		int h = (Screen.height-20)/6;

		// Hidden in Subway, where the scene is forced to night.
		if (!Subway) {
			//RAIN AND NIGHT BUTTON
			//Texture icon
			GUI.DrawTexture (new Rect (space*3, Screen.height - (h / 2 + 20), 40, 40), NightIcon, ScaleMode.ScaleToFit, true, 0f);
            //Button
			if (GUI.Button (new Rect (space*3, Screen.height-h, space, h), ButtonText)) {
				
				//if day is on and text them put rain on
				if (RenderSettings.skybox == dayMaterial && ButtonText == thisLanguageManager.GetTextValue ("MobileGUI.Day")) {
					RainOn ();
				}// if text = rain and night rain is off then put the night on and rain off;
				else if (ButtonText == thisLanguageManager.GetTextValue ("MobileGUI.Rain") && RenderSettings.skybox != nightMaterial) {
					RainOff ();
					Night ();
				}//if night is on and text is night its time to put the rain on
				else if (RenderSettings.skybox == nightMaterial && ButtonText != thisLanguageManager.GetTextValue ("MobileGUI.Rain")) {
					RainOn ();
				} else {
					//else the day will be put on and night will go off, Text will reflect this;
					RainOff ();
					Day ();
				}
				
			}
		}
        
		//LIGHTS BUTTON
		//Texture icon
		GUI.DrawTexture (new Rect (space*4, Screen.height - (h / 2 + 20), 40, 40), Lights, ScaleMode.ScaleToFit, true, 0f);
		//Button
		if (GUI.Button (new Rect (space * 4, Screen.height-h, space, h), thisLanguageManager.GetTextValue ("MobileGUI.Lights"))) {
			TrainLights ();
		}
    }

	//toggle the lights on the train
    public void TrainLights()
    {
        // Each light flips from its own state, so lights that are out of step stay out of step.
        TrainLight.gameObject.SetActive(!TrainLight.gameObject.activeInHierarchy);
        TrainLight2.gameObject.SetActive(!TrainLight2.gameObject.activeInHierarchy);
    }
	
	//set rain on and save the setting with playerprefs
	public void RainOn()
	{
		Rain.gameObject.SetActive(true);
		// RainOn is the only call that sets the "Rain" text, which marks the Day+Rain and
		// Night+Rain steps of the button cycle. RainOff leaves the text for Night() or Day() to
		// set.
		if (thisLanguageManager != null) { ButtonText = thisLanguageManager.GetTextValue ("MobileGUI.Rain"); }
		PlayerPrefs.SetString ("Rain", "True");
	}
	
	//rain off and save it with PlayerPrefs
	public void RainOff()
	{
		Rain.gameObject.SetActive(false);
		PlayerPrefs.SetString ("Rain", "False");
	}

	//set night
	public void Night()
	{
		//turn train lights on
		if (!Subway) {
			TrainLight.gameObject.SetActive(true);
			TrainLight2.gameObject.SetActive(true);
		}

		RenderSettings.skybox = nightMaterial;
		
		RenderSettings.ambientLight = colorBlack;

		//turn spotlights on if spotlights are there
		if (SpotLights[0])
		{
			SpotLights[0].enabled = true;
			SpotLights[1].enabled = true;
			SpotLights[2].enabled = true;
		}

		//if the scene has water
		if (NightTimeWater1)
		{
			NightTimeWater1.gameObject.SetActive(true);
			DayTimeWater1.gameObject.SetActive(false);
		}
		if (NightTimeWater2)
		{
			NightTimeWater2.gameObject.SetActive(true);
			DayTimeWater2.gameObject.SetActive(false);
		}
		
		//set this text value for date button
		if (thisLanguageManager != null) { ButtonText = thisLanguageManager.GetTextValue ("MobileGUI.Night"); }
		
		PlayerPrefs.SetString ("Night", "True");
    }

	//set the day
	public void Day()
	{
		RenderSettings.skybox = dayMaterial;
		RenderSettings.ambientLight = colorWhite;

		TrainLight.gameObject.SetActive(false);
		TrainLight2.gameObject.SetActive(false);

        if (SpotLights[0])
        {
            SpotLights[0].enabled = false;
            SpotLights[1].enabled = false;
            SpotLights[2].enabled = false;
        }
        if (NightTimeWater1)
        {
            NightTimeWater1.gameObject.SetActive(false);
            DayTimeWater1.gameObject.SetActive(true);

        }
        if (NightTimeWater2)
        {
            NightTimeWater2.gameObject.SetActive(false);
            DayTimeWater2.gameObject.SetActive(true);
        }

        PlayerPrefs.SetString("Night", "False");
        if (thisLanguageManager != null) { ButtonText = thisLanguageManager.GetTextValue("MobileGUI.Day"); }
    }

	//to use with the controller gui button
	public void Main()
	{
		// Changes only the skybox. Ambient light, lights, water and saved prefs are left as they
		// are.
		RenderSettings.skybox = dayMaterial;
	}
}
