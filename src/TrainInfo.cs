using System;
using UnityEngine;
using EasyRoads3Dv3;

public class TrainInfo : MonoBehaviour 
{
	bool TrainInfoEnabled;
	/// <summary>
	/// SelectedEngine indexes EngineNames for the button label and also picks the branch in
	/// TrainDescription, so it must be a valid index into EngineNames whenever the screen is 490
	/// pixels wide or more.
	/// </summary>
	public TrainController Engine;
	public Texture About;
	/// <summary>
	/// Set in Start and used on every OnGUI pass to look up the localized "MobileGUI.Speed" prefix.
	/// </summary>
	LanguageManager thisLanguageManager;
	/// <summary>
	/// Its Speed is multiplied by 6 and truncated to give the displayed kph figure.
	/// </summary>
	public SplineWalkerDistance SplineCurvy;
	/// <summary>
	/// True shows kph and false shows mph; Start overwrites it from PlayerPrefs, so any value set
	/// in the inspector is replaced at startup.
	/// </summary>
	public bool Metric;
	public EngineInfo[] TrainInformation;
	
	
	void Start()
	{
		thisLanguageManager = LanguageManager.Instance;
		// Default before the stored preference is checked.
		Metric = true;
		// No stored string keeps km/h. Of the stored strings, only the exact "True" selects km/h; any other selects mph.
		if (PlayerPrefs.GetString ("Metric") != "") {
			if (PlayerPrefs.GetString ("Metric") == "True") {
				Metric = true;
			} else {
				Metric = false;
			}
		} else {
			Metric = true;
		}
	}
	
	void  Update()
	{
		if(Input.GetKeyDown(KeyCode.I))
			TrainInfoEnabled = !TrainInfoEnabled;
	}
	
	/// <summary>
	/// Unity can call OnGUI several times per frame for layout and repaint events, so the speed
	/// text is rebuilt on each call. Each button returns true only for the event in which it is
	/// clicked.
	/// </summary>
	public void OnGUI () 
	{	
		int ButtonWidth = (Screen.width-20)/6;
		int ButtonHeight = (Screen.height-20)/6;
		// Worked example: a spline speed of 12.5 gives 75; 12.49 gives 74.94, which the int cast
		// truncates to 74.
		int Speed = (int)(SplineCurvy.Speed * 6f);
		
		// Default label for metric and nonzero speed. The branches below replace it only for zero
		// speed or for mph.
		string speedInfo = " "+thisLanguageManager.GetTextValue("MobileGUI.Speed")+" "+Speed+" kph";
		// Only an exact 0 takes this branch. A small nonzero speed whose kph value truncates to 0
		// still reaches the else branch, which labels it "0 kph" or "0 mph".
		if (SplineCurvy.Speed == 0f) {
			if (Metric) {
				speedInfo = " "+thisLanguageManager.GetTextValue("MobileGUI.Speed")+" 0 kph";
			} else {
				speedInfo = " "+thisLanguageManager.GetTextValue("MobileGUI.Speed")+" 0 mph";
			}
		} else {
			if (Metric == false) {
				// The already-truncated kph value is converted, so truncation happens twice. For
				// example, 100 kph becomes 62.1371, shown as 62 mph, and 74 kph becomes 45.98,
				// shown as 45 mph.
				float ConvertMiles = (float)(Speed * 0.621371f);
				// Speed now holds mph, which the narrow-screen labels below rely on when Metric is
				// false.
				Speed = (int)ConvertMiles;
				speedInfo = " "+thisLanguageManager.GetTextValue("MobileGUI.Speed")+" "+Speed +" mph";
			}
		}
		
		// Screens under 490 pixels wide drop the localized prefix and the engine name, leaving
		// only the number and unit in a 110x30 button. The checks run in order, so 800 must be
		// tested before 600. For example, a width of 700 gets the 370-wide button, while a width
		// of exactly 600 falls through to the 240-wide one.
		if (Screen.width < 490) {
			if (Metric) {
				speedInfo = Speed+" kph";
			} else {
				speedInfo = Speed+" mph";
			}
			// The icon's size and offset follow the button height: 20 pixels at y 6 for the
			// 30-high buttons, and 30 pixels at y 16 for the 60-high ones.
			GUI.DrawTexture(new Rect((0f), 6f, 20f, 20f), About, ScaleMode.ScaleToFit, true, 0f);
			if (GUI.Button(new Rect((0f), 0f, 110f, 30f),speedInfo))
				TrainInfoEnabled = !TrainInfoEnabled;
		} else if (Screen.width > 800) {
			GUI.DrawTexture(new Rect((0f),16f, 30f, 30f), About, ScaleMode.ScaleToFit, true, 0f);
			// speedInfo starts with a space, so it reads as a suffix after the engine name.
			if (GUI.Button(new Rect((0f),0f, 420f,60f), Engine.EngineNames[Engine.SelectedEngine]+speedInfo))
				TrainInfoEnabled = !TrainInfoEnabled;
		} else if (Screen.width > 600) {
			GUI.DrawTexture(new Rect((0f),16f, 30f, 30f), About, ScaleMode.ScaleToFit, true, 0f);
			if (GUI.Button(new Rect((0f),0f, 370f,60f), Engine.EngineNames[Engine.SelectedEngine]+speedInfo))
				TrainInfoEnabled = !TrainInfoEnabled;
		} else {
			GUI.DrawTexture(new Rect((0f), 6f, 20f, 20f), About, ScaleMode.ScaleToFit, true, 0f);
			if (GUI.Button(new Rect((0f), 0f, 240f,30f), Engine.EngineNames[Engine.SelectedEngine]+speedInfo))
				TrainInfoEnabled = !TrainInfoEnabled;
		}
		
		//Info about the selected train
		if(TrainInfoEnabled) {
			// Called after the button is drawn, so the panel is drawn later in the same pass.
			TrainDescription();
		}
	}
	
	/// <summary>
	/// Picks a fixed, non-localized description by comparing SelectedEngine against each index in
	/// turn, then draws it in a centred box with a Close button. Each branch tests a different
	/// value, so the order of the branches does not change the result. An index with no branch
	/// leaves information as null.
	/// </summary>
	public void TrainDescription ()
	{
		// If you have more trains just add them listing in the engine information sections.
		string information = null;
		if (Engine.SelectedEngine == 4) {
			information = "Lyudinovo TGM3 \n\nBuilder: Lyudinovo (USSR), Fablok(Poland)\nBuild Date: 1963-1966\nLength: 12,600 mm (500 in)\nGauge: 1,435 mm (4 ft 8 1/2 in)\nWeight: 70T\nEngine Type: Diesel Four-Stroke\nOperated By: PKP (Poland)\nTotal Produced: 56\nAlternative Deisgnations: SM15, Ls750H, 12D";
		} else if (Engine.SelectedEngine == 1) {
			information = "GE C36-7i \n\nBuilder: GE Transportation Systems\nGE do Brazil\nBuild Date: 1978–1989\nTotal Produced: 599\nGauge: 4 ft 8 1/2 in (1,435 mm)\nOperated in: North America, Australia, Mexico, Estonia, China";
		} else if (Engine.SelectedEngine == 11) {
			information = "EMD GP38 \n\nBuilder: GM Electro-Motive Division (EMD) \nBuild Date: 1966 – 1971\nTotal Produced: 706 \nGauge: 4 ft 8 1/2 in (1,435 mm)\nCylinders: V16\nPower Output: 2,000 hp (1.49 MW)\nOperated in: North America";
		} else if (Engine.SelectedEngine == 17) {
			information = "NYC Hudson\n\nHudsons J-3 with a streamlined Casing\nBuild Date: 1937–1938\nTotal Produced: 10 (Streamlined Casing)\nConfiguration: 4-6-4\nGauge: 4 ft 8 1/2 in (1,435 mm)\nOperated in: North America \n";
		} else if (Engine.SelectedEngine == 14) {
			information = "Passenger Diesel Locomotive TE7\n\nOperated in: USSR\nBuilder: Peresvet Company of St. Petersburg\nBuild Date:1957- \nTop Speed: 140 kph\nWeight: 127T\nPower Output: 2,000 hp\nMain Use: Express Passenger Trains";
		} else if (Engine.SelectedEngine == 5) {
			information = "EMD SD40-1 \n\nBuilder: GM Electro-Motive Division (EMD)\nBuild Date:1966–1972\nTotal Produced: 1,268\nGauge: 4 ft 8 1/2 in (1,435 mm)\nLength: 65 ft 8 in (20.02 m)\nWidth: 10 ft 0 in (3.05 m)\nHeight: 15 ft 5 1/4 in (4.71 m)\nWeight: 360,000 lb (160,000 kg)\nCylinders: V16 \nTop Speed: 83 mph (134 km/h) \nPower Output: 3,000 hp (2,240 kW)";
		} else if (Engine.SelectedEngine == 6) {
			information = "Prussian T 18\n\nTotal Produced: 534\nBulder: Stettiner Maschinenbau AG Vulcan\nBuild Date:1912–1927\nWheel arrangement: 4-6-4T\nRetired:1975\nTop Speed: 100km/h\n";
		} else if (Engine.SelectedEngine == 7) {
			information = "Diesel Passenger Locomotive TEP70\n\nBuild Date: 1973 to Current\nBuilder: Kolomensky Zavod\nWeight: 135T\nTop Speed: 160 km/h (100 mph)\n Power: 2964 kW (4000HP)\nEngine: Kolomna type 2A-5D49, 4 stroke V16\nGauge: 1520 mm (5 ft)\nOperated In: Russia, Ukraine, Belarus, Estonia, \nLatvia, Lithuania, and Kazakhstan\n";
		} else if (Engine.SelectedEngine == 8) {
			information = "VL65\n\nBuild Date: 1992 to 1998\nBuilder: Builder:  NEVZ\nTotal Produced: 48 \nTop speed: 120 km/h\nGauge: 1520 mm \nLength:	22.50 m\nPower output:	4080 kW\nMotors: 6";
		} else if (Engine.SelectedEngine == 9) {
			information = "EMD SD70M\n\nBuilder: GM Electro-Motive Division (EMD) \nBuild Date: 1992 – current\nTotal Produced: 1,646 \nCylinders: V16\nTop Speed: 70 mph/112 km/h \nWeight: 394,000 lbs\nLength: 22 m";
		} else if (Engine.SelectedEngine == 15) {
			information = "EMD GP30C-2\n\nBuilder: GM Electro-Motive Division (EMD) \nBuild Date: 1961 – 1963\nTotal Produced: 948 \nCylinders: V16\nTop Speed: 78 mph (126 km/h) \nWeight: 253,000 lb (115,000 kg)\nLength: 56 ft 2 in (17.12 m)";
		} else if (Engine.SelectedEngine == 2) {
			information = "Bavarian S 2/6\n\n Build Date: 1906\nTotal: 1\nBuilder: Maffei\nWheel:	4-4-4\nTop speed: 154.5 km/h\nCurrent: Nuremberg Transport Museumn\n";
		} else if (Engine.SelectedEngine == 0) {
			information = "GE 70-ton Switcher\n\nBuilder: GE \nBuild Date: 1947–1955\nTotal Produced: 238Gauge: 4 ft 8 1/2 in (1,435 mm) \nCylinders: V6 \nPower: 500–660 hp (373–492 kW)";
		} else if (Engine.SelectedEngine == 13) {
			information = "R160 New York Subway\n\nBuilder: Alstom, Kawasaki Heavy Industries \nBuild Date: 2005-2010\nTotal Produced: 1662\nLength: 60.21 feet (18.35 m)\nWidth: 9.77 feet (2,978 mm)\n Height: 12.13 feet (3,697 mm)\nMaximum Speed: 55 mph (89 km/h) \nOperated In: New York City Subway";
		} else if (Engine.SelectedEngine == 3) {
			information = "Skoda CHS4 Electric Locomotive\n\nBuilder: Skoda Works \nBuild Date: 1963-1972\nTotal Produced: 232 \nGauge	1,524 mm (5 ft) \nLength	19,980 mm (787 in)\nHeight	5,240 mm (206 in) \nWeight: 123 t\nTop Speed:	160 km/h (99 mph)\nOperated In: Soviet Union, Ukraine";
		} else if (Engine.SelectedEngine == 10) {
			information = "GE Dash 9 \n\nBuilder: GE Transportation Systems \nBuild Date: 1993–2004 \nGauge: 4 ft 8 1/2 in (1,435 mm)\nLength: 73 ft 2 in (22.30 m)\nWidth: 10 ft 3 in (3.12 m)\nHeight: 16 ft 0 in (4.88 m)\nWeight: 425,000 lb (192,800 kilograms) \nEngine: Four Stroke Cycle Diesel Engine\nCylinders: V16 \nPower Output: 4,400 hp (3,281 kW) \nLocale: North America, Brazil, Australia";
		} else if (Engine.SelectedEngine == 16) {
			information = "Amtrak P42 \n\nBuilder: GE Transportation Systems \nBuild Date: 1992–2001\nTotal Produced: 321 \nGauge: 4 ft 8 1/2 in (1,435 mm) \nLength: 69 ft 0 in (21.03 m)\nWidth	10 ft 0 in (3.05 m) \nHeight: 14 ft 4 in (4.37 m)\nEngine Type: 45° V16, Four Stroke\nTop Speed: 110 mph (177 km/h)";
		} else if (Engine.SelectedEngine == 12) {
			information = "Flying Scotsman\n\nBuilder: Doncaster Railway Works\nBuild Date: 1923\nConfiguration: 4-6-2\nLength: 70 feet (21.6 m)\nHeight: 13 feet (4.0 m)\nTop speed: 100 mph (161 km/h)\nOperated: 1923-1963\nCurrent Owner: National Railway Museum\n";
		} else if (Engine.SelectedEngine == 18) {
			information = "390 Pendolino\n\nIn service: 23 July 2002 – Present\nManufacturer: Alstom (Fiat)\nNumber Built: 57\nLength	25.1 m (82 ft 4 in) Cab Cars \nWidth: 2.73 m (8 ft 11 in)\nHeight: 3.56 m (11 ft 8 in)";
		} else if (Engine.SelectedEngine == 19) {
			information = "1973 London Underground Tube Stock\n\n";
		} else if (Engine.SelectedEngine == 20) {
			information = "Path PA-5\n\nManufacturer: Kawasaki";
		} else if (Engine.SelectedEngine == 21) {
			information = "ALCO S-3\n\nManufacturer: ALCO \nBuild Date: February 1950 – November 1953\nTotal Produced: 292 \nGauge: 4 ft 8 1/2 in (1,435 mm)\nCylinders Straight: 6\nPower Output: 660 hp (490 kW)\nLocale	North America, Brazil, United Kingdom\n";
		} else if (Engine.SelectedEngine == 22) {
			information = "EMD SD7\n\nManufacturer: GM Electro-Motive Division \nBuild Date: 1952 - 1953\nTotal Produced: 188 \nGauge: 4 ft 8 1/2 in (1,435 mm)\nCylinders V16\nPower Output: 1500 hp (1.12MW)\nLocale:United States\n";
		} else if (Engine.SelectedEngine == 23) {
			information = "GE ES44DC(Evolution Series)\n\nGM Electro-Motive Division \nBuild Date: 2003 - Present\nLength: 73 ft 2 in (22.30 m)\nEngine type: 4-stroke diesel engine\nCylinders: V12\n Power Output: 4,400 hp (3,280 kW)\nNicknames	GEVO, Roarer";
		} else if (Engine.SelectedEngine == 24) {
			information = "EMD F9\n\nGeneral Motors Electro-Motive Division (EMD) \nBuild Date: February 1953 – May 1960\nTotal Produced: 99 A units, 156 B units \nGauge: 4 ft 8 1/2 in (1,435 mm)\nEngine Type: Two-stroke diesel \nCylinders: V16 \nTop speed: 65  mph (105 km/h) \nPower output: 1,750 hp (1.30 MW) \n";
		} else if (Engine.SelectedEngine == 25) {
			information = "LNER Class A4 4468 Mallard\n\nDesigner: Sir Nigel Gresley\nBuilder: LNER Doncaster Works 3 March 1938\nConfiguration: 4-6-2\nGauge 4 ft 8 1/2 in (1,435 mm)\nLength: 70 ft (21.34 m)\nWeight: 102.95 long tons (104.6 t)\nWithdrawn: 25 April 1963\nCurrently: National Railway Museum, York\nSpeed record at 125.88 mph (202.58 km/h) on 3 July 1938 ";
		} else if (Engine.SelectedEngine == 26) {
			information = "ALCO Century 420\n\nBuild Date: June 1963 – August 1968\nTotal Produced: 131\nGauge: 4 ft 8 1/2 in (1,435 mm)\nPower Output: 2,000 hp (1,491 kW)\nType: Road Switcher";
		} else if (Engine.SelectedEngine == 27) {
			information = "TGV Duplex\n\nManufacturer: GEC-Alsthom, Alstom\nConstructed: 1995-2012\nNumber Built: 89\nMaximum speed: 320 km/h (199 mph)\nTrack gauge: 1,435 mm (4 ft 8 1/2 in)\nFormation: 10 cars\nCapacity: 508 seats\nOperator: SNCF\n";
		} else if (Engine.SelectedEngine == 28) {
			information = "Union Pacific Challenger\n\n Builder:American Locomotive Company (ALCO)\nBuild Date: 1936–1944\nConfiguration: 4-6-6-4\nGauge: 4 ft 8 1⁄2 in (1,435 mm)\nTop Speed:70 mph (110 km/h)";
		} else if (Engine.SelectedEngine == 29) {
			information = "New York Central 0-6-0\n\n Builder:American Locomotive Company (ALCO)\nConfiguration: 0-6-0\n";
		} else if (Engine.SelectedEngine == 30) {
			Debug.Log(Engine.SelectedEngine);
			information = "South Pacific Coast 4-6-0\n\nBuilder:Baldwin Locomotive Works\nBuilt: 1889\nWeight: 72,505 lbs\nConfiguration: 4-6-0";
		} else if (Engine.SelectedEngine == 31) {
			information = "4-8-4 Northern\n\nBuilder:ALCO\nYear: 1926-1949\n Top Speed: 100 mph, 160 km/h\n";
		} else if (Engine.SelectedEngine >= 32 && Engine.SelectedEngine <= 37) {
			information = "Kids Train\n\n";
		} else if (Engine.SelectedEngine == 38) {
			information = "Regio Panther\nŠkoda 7Ev\n\nBuilder:Škoda\nYear: 2011-Today\nTop Speed: 160 km/h (99 mph)\nType: Electric\n\nBuilt: 26 units\nOperator: České dráhy";
		}

		// The panel is half the screen width and two thirds of its height. On a 1280x720 screen
		// that is 640 by 480, with the top-left corner at (320, 120). The x position uses integer
		// division, while height stays a float.
		int width = Screen.width/2;
		float height = Screen.height/1.5f;
		
		GUI.Box(new Rect((Screen.width - width) / 2, (Screen.height-height)/2, width, height), information);
		
		// The 110-wide button is centred horizontally (half the width minus 55) and sits 30 pixels
		// above the panel's bottom edge; on a 720-high screen that is 360 + 240 - 30 = 570.
		// Toggling acts as closing here because the button is drawn only while the flag is true.
		if(GUI.Button(new Rect(Screen.width/2 - 55, Screen.height/2 + height/2 - 30f, 110f, 25f), "Close"))
			TrainInfoEnabled = !TrainInfoEnabled; 
	}
}
