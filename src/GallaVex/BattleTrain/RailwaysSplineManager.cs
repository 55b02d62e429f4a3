using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GallaVex.BattleTrain { 
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(SoundManager))]
[RequireComponent(typeof(AudioSource))]

public class RailwaysSplineManager: MonoBehaviour {

	[SerializeField]
	public train [] wagons;           // Specific arrays for each rail



	[HideInInspector]
	public float [] maxLenght;      // Max lenght of this spline
	[HideInInspector]
	public BezierSpline [] splineObj;          	// The object where the spline is attached
	[HideInInspector]
	public BezierSpline [] splines;          	// The spline itself 
	[HideInInspector]
	public float [][] splineLenghts;      	// Lenghts of the segments of this spline
	[HideInInspector]
	public float [][] splineFixed;      	// Lenght of the segments of this spline based on the transform coords
	[HideInInspector]
	private string [] splineNames=new string[]{"SPLINE_A","SPLINE_B","SPLINE_C"};    // Name of the splines

	[Header("Railways Spline System - Lite version 1.0.0")]
	[Header("GallaVex rights reserved")]
	[Header(" ---Train Wagons...")]
	[Space(10)]
	[SerializeField]
	public Color trainColor=Color.white;		// This color will paint every spawned object with his color material
	[Header("---Rail Geometry... ")]
	[Space(10)]
	[SerializeField]
	public decor [] railway;           				// Rail items setup
	[SerializeField]
	public  float railSpeed=1.0f;
	[SerializeField]
	public float trainSpeed=1.0f;
	//---------------------------
	[Space(10)]
	[Header("---Animable---")]
	[Space(10)]
	[SerializeField]
	public bool interactiveMode;					// Sometimes we don't want that we are modifying the animations 
	[Space(10)]
	[Range(0, 1)]
	[SerializeField]
	public float railPosition=0.0f;					// Ill use this to modify the animator "point"
	[SerializeField]
	public bool railAutomatic=false;					// Autoplay for rail movement
	[Space(10)]
	[Range(0, 1)]
	[HideInInspector]
	public float StartPosition=0.0f;					// Just to help me visualize the rails
	[Space(10)]
	[Range(0, 1)]
	[SerializeField]
	public float trainPositionA;					// Ill use this to modify the animator "point"
	[Range(0, 1)]
	[SerializeField]
	public float trainPositionB;					// Ill use this to modify the animator "point"
	[SerializeField]
	public bool trainAutomatic;					// Autoplay for train movement
	[HideInInspector]
	private Animator anim;							// Animation controller for Main rail
	[Space(10)]
	[SerializeField]
	public Animator animClus;						// Animation controller for Rail items
	// In the next iterations we can Add more animations and control animations for every spline
	[SerializeField]
	public Animator animWagon;						// Animation from inside the train
	//-------------------------------------
	[HideInInspector]
	private float [] stepSize;                 // Offset for instanced items  
	[HideInInspector]
	private int [] trainOrder;             // Used for sorting the train
	//-------------------------------------

	[Space(10)]
	[Header("---GUI---")]
	[Space(10)]
	[HideInInspector]
	private Animator [] animAll;                 // All of the spawned objects with animations attached

	[Space(10)]
	[SerializeField]
	public Slider slider;							// A fast way to interface with the animator speed
	[SerializeField]
	public Slider healthbar;
	[SerializeField]
	public GameObject canvas;
	[HideInInspector]
	private Camera cam;							



	[Space(10)]
	[SerializeField]
	public bool healthbars;  						// Display ables
	[HideInInspector]
	public Slider [] hbars;  						// Display ables


	public Slider  HealthbarI_player;
	public Slider  HealthbarI_enemy;
	 public int enemy_counter;

	public int total_enemy; 

	/************************New added field for the Replacement of the reset button and failed panel ******************/

	public GameObject[] ref_level_panel;
	private int level_No;
	public Text time_level;
	public float Timer_value;     

	[HideInInspector]
	public bool autoMode=true;
	[SerializeField]
	public bool autoModeOperative=true;
	



	void Awake () {
		int selectedLevel = Singleton<Game_Controller>.Instance.selected_Level;

		Singleton<Game_Controller>.Instance.ref_Railway_spine_Manager = this;
		
		// Using this to draw all of the scene points and uses and connect them to a spline
		cam = Camera.main.GetComponent<Camera>();

		// Reset the number of splines to make possible build them in runtime
		splineObj=FindObjectsOfType<BezierSpline>();
		splines = new BezierSpline [ splineObj.Length ];


		foreach(BezierSpline spl in splineObj)
		{
			if(spl.gameObject.name.Equals("SPLINE_A"))
			{
				splines[0]=spl;
				// we want to have a way to show how many wagon we can have:
				wagons[0].Copies= Singleton<Game_Controller>.Instance.ref_level_meta.ref_player_copies;
			}
			else
				if (spl.name.Equals ("SPLINE_B")) {
				splines[1]=spl;
					wagons[1].Copies=Singleton<Game_Controller>.Instance.ref_level_meta.ref_Train_copies;
			}
		}

		// Calculate how many wagons we have.
		int trainedSpawned =0;
		for (int a = 0; a < wagons.Length; a++) {
			trainedSpawned +=wagons [ a ].Copies;
		}
		animAll=new Animator[trainedSpawned];

		// Anim..
		anim=GetComponent<Animator>();

		// This can cause problems
		stepSize= new float [ railway.Length ];

		
		// Init Lists... 
		maxLenght= new float [ splines.Length ];
		
		// Spline values for separated splines
		splineLenghts = new float [ splines.Length ][];
		splineFixed = new float [ splines.Length ][];
		for( int i = 0; i < splineLenghts.LongLength ; i++ )
		{
			// Inits
			splineLenghts[i] = new float[fixSamps];
			splineFixed[i] = new float[fixSamps];
			
			// Located in the other methods
			CalcLenghtTableInto(splineLenghts[i], splines[i]);
			CalcFixedTableInto(splineFixed[i],splineLenghts[i], splines[i]);
		}

		if(splines.Length == 1)
		{

			// Max lenght for the spline table
			maxLenght[0] =  Sample(splineLenghts[0], 1.0f);
		}
		else
			if(splines.Length > 1)
			{
			// Max lenght for the spline table
			maxLenght[0] =  Sample(splineLenghts[0], 1.0f);
			maxLenght[1] =  Sample(splineLenghts[1], 1.0f);
			}



		// Loop for all wagons
		for( int w = 0; w < wagons.Length ; w++ )
		{
			// We will find the size, and then and then will display each one by
			float wagonLenght= wagons[w].Wagon.Find("wagon_base").GetComponent<MeshRenderer>().bounds.size.z;
			int iterationW=0;
			if(w>0)
				iterationW=wagons[w-1].Copies;
			
			// Spawn several trains depending of number of Copies assigned in the init
			for (int i = 0; i < wagons[w].Copies; i++) {
				
				if(wagons[w].AttachTo.Equals(trainMode.SPLINE_A))
				{
					// Will Instanciate as much objects as the copies every rail have
					Transform tempItm = Instantiate(wagons[w].Wagon);
					// Will send the color choose though this class to the train
					tempItm.GetComponent<TrainColor>().trainColor = trainColor;
					// Set position and orientation for each object
					
					// Loop Solution
					float offsetA = 0.5f + ((1f / (maxLenght[0] / wagonLenght *1.06f)) * i);
					float tFromB = Sample( splineLenghts[ 0 ], offsetA);
					
					// Normalize
					tFromB /= maxLenght[ 0 ];
					
					Vector3 tVal= splines[0].GetPoint( tFromB );
					tempItm.name=splines[0].name+"-"+offsetA+"-"+i;


					// Will be use when animated 
					animAll[i + iterationW]=tempItm.GetComponent<Animator>();
					tempItm.transform.localPosition=tVal ;
					tempItm.transform.LookAt(tVal - splines[0].GetDirection(tFromB));
					tempItm.transform.parent = gameObject.transform;
					
					if(healthbars)
					{
						HealthbarI_player = Instantiate(healthbar);
						HealthbarI_player.name="HealthBar-"+splines[0].name+"-"+i;
						Vector2 viewPos =cam.WorldToScreenPoint(tempItm.transform.position);
						HealthbarI_player.transform.position=viewPos+new Vector2(0,0);
						HealthbarI_player.transform.parent=canvas.gameObject.transform;
						HealthbarI_player.gameObject.SetActive(true);
					}
					
				}
				else
				{
					// Will Instanciate as much objects as the copies every rail have
					Transform tempItm = Instantiate(wagons[w].Wagon);
					// Will send the color choose though this class to the train
					tempItm.GetComponent<TrainColor>().trainColor = trainColor;
					// Set position and orientation for each object
					
					
					
					// Loop Solution
					float offsetA = StartPosition +( ( 1f / (maxLenght[1] / wagonLenght *1.06f)) * i);
					float tFromB = Sample( splineLenghts[ 1 ], offsetA);
					
					// Normalize
					tFromB /= maxLenght[ 1 ];
					
					Vector3 tVal= splines[1].GetPoint( tFromB );
					tempItm.name=splines[1].name+"-"+offsetA+"-"+i;
					
					// Will be use when animated 
					animAll[i + iterationW]=tempItm.GetComponent<Animator>();
					tempItm.transform.localPosition=tVal ;
					tempItm.transform.LookAt(tVal +splines[1].GetDirection(tFromB));
					tempItm.transform.parent = gameObject.transform;
					
					if(healthbars)
					{
						HealthbarI_enemy = Instantiate(healthbar);
						HealthbarI_enemy.name="HealthBar-"+splines[1].name+"-"+i;
						Vector2 viewPos =cam.WorldToScreenPoint(tempItm.transform.position);
						HealthbarI_enemy.transform.position=viewPos+new Vector2(0,0);
						HealthbarI_enemy.transform.parent=canvas.gameObject.transform;
						HealthbarI_enemy.gameObject.SetActive(true);
					}
					

				}

			}
		}

		hbars = FindObjectsOfType<Slider>();
		


// Decoration STARTS //
		for (int s = 0; s < splines.Length; s++) {
			maxLenght [ s ] = Sample( splineLenghts[ s ], 1.0f );
		
			for (int a = 0; a < railway.Length; a++)
			{
				// Sanity Check
				if(railway[a].frequency <= 0 || railway[a].items == null || railway.Length == 0)
				{
					continue;
				}
				
				// Init..
				stepSize[a] = railway[a].frequency;
				
				// Simple Solution
				if(splines[s].Loop || stepSize[a] == 1)
				{
					stepSize[a] = 1.0f / (stepSize[a]);
				}
				else
				{
					// This for open loop has an extra sustitution: "-1" we need to substitute
					stepSize[a] = 1.0f / (stepSize[a]-1);
				}
				
				// Find the lenght of the items to discover how many copies should be used
				if(railway[a].fixedFrequency)
				{
					
					float itemLenght= railway[a].items.GetComponent<MeshRenderer>().bounds.size.z;
					// Calculates the sides 0.65
					int items = (int)(maxLenght [ s ] / ((itemLenght* 0.65) * railway[a].fixedLenght));
					
					// Spawn the rail items
					for (int spawn = 0; spawn < items; spawn++) {
						
						// Create and name the instances
						Transform tempItm = Instantiate(railway[a].items);
						
						float tLenghtD = (float)(spawn* ((itemLenght* 0.65) * railway[a].fixedLenght));
						tempItm.name=railway[a].items.name+"-"+splines[s].name+"-"+items+"-"+(spawn+1);
						
						// Calculates the points between the segments
						float tFromD = SampleFromLenght(splineLenghts[ s ], tLenghtD);
						
						Vector3 tValD= splines[ s ].GetPoint( tFromD );

						// Apply the position and rotation
						tempItm.transform.localPosition=tValD;

						
						// Orient them ?
						if(railway[a].lookForward)
						{
							tempItm.transform.LookAt(tValD +splines[s].GetDirection(tFromD));
						}
						else
							if(!railway[a].lookForward)
							{
								tempItm.transform.LookAt(tValD -splines[s].GetDirection(tFromD));
							}

						tempItm.transform.parent = gameObject.transform;
					}
					
				}
				else
				{
					// Spawn the rail items
					for (int spawn = 0; spawn < railway[a].frequency; spawn++) {
						
						// Create and name the instances
						Transform tempItm = Instantiate(railway[a].items);
						tempItm.name=railway[a].items.name+"-"+splines[s].name+"-"+railway[a].frequency+"-"+(spawn+1);
						
						// Some calculations to achieve the spawn items... 
						float tLenghtD = ( (spawn+ 1f) * (maxLenght [ s ] / ( railway[a].frequency )));
						
						// Calculates the points between the segments
						float tFromD = SampleFromLenght(splineLenghts[ s ], tLenghtD);
						
						Vector3 tValD= splines[ s ].GetPoint( tFromD );

						// Apply the position and rotation
						tempItm.transform.localPosition=tValD;
						
						// Orient them ?
						if(railway[a].lookForward)
						{
							tempItm.transform.LookAt(tValD +splines[s].GetDirection(tFromD));
						}
						else
							if(!railway[a].lookForward)
							{
								tempItm.transform.LookAt(tValD -splines[s].GetDirection(tFromD));
							}
						tempItm.transform.parent = gameObject.transform;
					}
				}
				
				
			}
		
		}
// DECORATION END 
	}

	public void showHealthBar(bool onOff)
	{
		foreach(Slider slider in hbars) 
		{
			string [] tempS = slider.name.Split(new char[]{'-'});
			if(tempS[0] == "HealthBar")
			{
				slider.gameObject.SetActive(onOff);
			}
		}
		
	}


	void Start()
	{
		//------------Timer--------------//
		Timer_value = Singleton<Game_Controller>.Instance.ref_level_meta.ref_Time_level;
		total_enemy = enemy_counter;
		Debug.Log ("ENEMY COUNTER IS " + time_level);
		//------------Timer--------------//
	}

	
	void Update() {

		Timer_value -= Time.deltaTime;
		if (Timer_value > 0)          // to check the integer value of the timer
		{ 
				time_level.text = string.Empty + (int) Timer_value;

		}
		else
			Singleton<Game_Controller>.Instance.ref_GamePlayCanvas.GameFailed ();



	if (wagons[1].AttachTo.Equals(trainMode.SPLINE_B) && HealthbarI_enemy.value <= 0)
		{
			Singleton<Game_Controller>.Instance.ref_GamePlayCanvas.GameCompleted ();
			showHealthBar(false);
		}

		if (wagons[0].AttachTo.Equals(trainMode.SPLINE_A) && HealthbarI_player.value <= 0)
		{
			showHealthBar(false);
			Singleton<Game_Controller> . Instance.ref_GamePlayCanvas .GameFailed ();
		}

		if(interactiveMode) { // In some moments we want the scripting animation to rule the objects
			InteractiveMode(!interactiveMode);	

			// Lerp provides a smoth transition between certain values, useful for ojects such lights or particle systems
			trainPositionA =Mathf.Lerp(trainPositionA,slider.value ,Time.deltaTime);
		}



		//---------------------------------------------------
		if(Input.GetKeyDown(KeyCode.S)){
			anim.SetTrigger("start");
			animClus.SetTrigger("start");
			
		}
		// Primary
		if(Input.GetKeyDown(KeyCode.E)){
			anim.SetTrigger("end");
			animClus.SetTrigger("end");
		}
		
		if(Input.GetKeyDown(KeyCode.W)){
			animWagon.SetTrigger("start");
		
		}
		
		if(Input.GetKeyDown(KeyCode.X)){
			animWagon.SetBool("onOff",true);
		}
		// Back...
		if(Input.GetKeyDown(KeyCode.C)){
			animWagon.SetTrigger("end");
		}

	}
	
	public void rebirthAllButton()
	{
		for (int i =0; i<animAll.Length; i++) {
			animAll[i].SetTrigger("rebirth");
			animAll[i].SetInteger("health",100);
			animAll[i].SetBool("onOff",false);
			

		}
	}

	public void launchWeaponsanim(){
		launchWeapon(true);
	}

	// Second Iteration uses the trainAtach type to decide from wich train the weapons depart
	void launchWeapon(bool value){
		for (int i =animAll.Length/2; i<animAll.Length; i++) {
			float duration=Random.Range(0.2f,1.5f);
			StartCoroutine(timerLaunchW(duration,value,i) );
		}
	}

	IEnumerator timerLaunchW( float s, bool value, int i)
	{
		yield return new WaitForSeconds(s);
		if(animAll[i] != null)
		{
			animAll[i].SetBool("onOff",value);
		}
	}
	//---------------------------
	public void onOffW(bool value)
	{
		launchWeapon(value);
	}
	
	//---------------------------
	void Damage(int value){
		// WE want to debug when we have the maximum damage there
		Debug.LogError("I am Finished");
		for (int w =0; w<animAll.Length; w++) {
			animAll[w].SetInteger("health",value);
		}
	}
	
	public void Damage70Button(){
		Damage(70);
	}
	
	public void Damage30Button(){
		Damage(30);
	}
	
	public void DestroyButton(){
		Damage(0);
	}
	//----------------------
	// **  HELP METHODS  ***
	//----------------------
	

	void CalcLenghtTableInto(float[] arr, BezierSpline spline) {
		
		arr [ 0 ] = 0;
		float totLenght = 0;
		
		Vector3 prevT = spline.GetPoint( 0 );
		
		for( int i = 1; i < arr.Length; i++ )
		{
			
			float tEv = i / ( float ) ( arr.Length - 1 );
			Vector3 curr = spline.GetPoint( tEv );
			
			// We need to calculate the distance to know how much the raken walke for this set of frames..
			float slDist = ( prevT - curr ).magnitude;
			totLenght += slDist;
			arr[ i ] = totLenght;
			prevT = curr;
		}
	}
	
	void CalcFixedTableInto(float[] arr, float[] fArr, BezierSpline spline)  {
		
		arr [ 0 ] = 0;

		// Calculate total lenght by default
		float totLenght = Sample(fArr,1.0f);

		// We want to avoid high precission or decimal places, for this we need to 
		float part = totLenght / arr.Length;


		for( int i = 0; i < arr.Length; i++ )
		{
			// In this case "i" Will be the index derterminer for the object
			arr[ i ] = SampleFromLenght(fArr, part*(i+1));
		}
	}

	//----------------------
	//  DATA SAMPLE HELP
	//----------------------
	public float Sample(float[] fArr, float t) { 
		
		int length = fArr.Length;
		if(length == 0)
		{
			Debug.LogError("Unable to samle array - it has no elements");
			return 0;
		}
		if(length == 1)
		{
			return fArr[ 0 ];
		}
		
		float exactValue = t * ( length - 1 );
		int lowIndex = Mathf.FloorToInt( exactValue );
		int highIndex = Mathf.FloorToInt( exactValue + 1 );
		
		if(highIndex >= length){ return fArr [ length - 1 ];}
		else
			if(lowIndex < 0){ return fArr [ 0 ]; }
		else
		{
			return Mathf.Lerp( fArr[ lowIndex ], fArr[ highIndex ], exactValue - lowIndex );
		}
	}

	// This Sample will convert shorter lenghts to an exact value inside this range [0,1] 
	public float SampleFromLenght(float[] fArr, float t) {
		
		// Difference of magnitude
		float difference = 1.0f;

		// Return value
		float val=0; 
		
		int length = fArr.Length;
		if(length == 0)
		{
			Debug.LogError("Unable to samle array - it has no elements");
			return 0;
		}
		if(length == 1)
		{
			return 1.0f;
		}
		
		// Find lenght miss
		for (int i = 0; i < length-1; i++) {
			
			
			if(Mathf.Abs(t - fArr[i]) <= 0)
			{
				val=i / (float)length;
				difference = 0;
			}
			else
				if(Mathf.Abs(t - fArr[i]) < difference)
				{
				difference = Mathf.Abs(t - fArr[i]);
				float low = i / (float)length;
				float high = (i+1) / (float)length;
				
				float exDif = (t - fArr[i]) / ((fArr [ i + 1 ]) - fArr[i]);
				
				val= Mathf.Lerp(low,high, exDif );
				
				}
			
		}
		return val;
	}

	
	// This Sample will convert shorter lenghts to an exact value inside this range [0,1] 
	public float SampleFixed(float[] fArr, float t) {
		
		int length = fArr.Length;
		if(length == 0)
		{
			Debug.LogError("Unable to samle array - it has no elements");
			return 0;
		}
		if(length == 1)
		{
			return fArr[ 0 ];
		}
		
		float exactValue = t * ( length - 1 );
		int lowIndex = Mathf.FloorToInt( exactValue );
		int highIndex = Mathf.FloorToInt( exactValue + 1 );

		float calcLow= (lowIndex+1) / (float)length;
		float calcHigh=(highIndex+1) / (float)length;
		float calcLerp = (exactValue+1) / length;

		if(highIndex >= length) { return fArr [ length - 1 ]; }
		else
			if(lowIndex < 0){ return fArr [ 0 ]; }
		else
		{
			return Mathf.Lerp( calcLow, calcHigh, calcLerp);
		}
	}
	
	
	// a lerp modification for the player to accompany the constant attack type
	public void setTrainProgress(float p){
		trainPositionA =Mathf.Lerp(trainPositionA,p,Time.deltaTime);
	}

	public void setTrainProgressEnemy(float e){
		trainPositionB=e;
	}
	
	// Method for turn ON - OFF the animations
	public void InteractiveMode(bool onOff){
		anim.enabled=onOff;
	}
	
	// Methos for autoangular movement from train
	public void AutoMode(bool auto)
	{
		autoMode=auto;
	}
	
	void complete_panel(){
		// This panel wil complete the level 
		ref_level_panel [0].SetActive (true);
		Time.timeScale = 0;  
	}

	void failed_panel(){
		// This panel will show failed mission 
		ref_level_panel[1].SetActive (true);
		Time.timeScale = 0;
	}
	// INIT ********************
	// Local Variables
	
	
	[HideInInspector] 
	private int fixSamps = 5000;             
	
}
}
