/*
 * Runs one level of a level-crossing game: it counts down the mission time, moves two trains, lets
 * taps open and close four barriers, and ends the mission as passed or failed. Start reads the
 * current mission from PlayerPrefs, sets its time limit and vehicle target, and leaves the game
 * waiting at timeScale 0.99 until MissionStart sets it to exactly 1. Every per-frame check uses
 * timeScale == 1 as its "running" test, so PAUSE and the end screens stop the trains and the
 * countdown by setting 0.99. HideTime and ShowTime call each other through Invoke, giving a
 * countdown tick about once a second. SetTaskData compares the static passedVehicles with the
 * target, and MissionCompleted or MissionFailed then freeze play through the shared GameStop flag.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {

	public GameObject Green1;
	public GameObject Green2;
	public GameObject Green3;
	public GameObject Green4;
	public GameObject Red1;
	public GameObject Red2;
	public GameObject Red3;
	public GameObject Red4;
	/// <summary>
	/// A and B are static, so other scripts can read or set them without the instance. Start closes
	/// both, and in scene 1 Update opens them again every frame.
	/// </summary>
	public static bool BARIER_A_CLOSED=false;
	public static bool BARIER_B_CLOSED;
	bool BARIER_C_CLOSED;
	bool BARIER_D_CLOSED;
	GameObject GameObject_BARRIER_A;
	GameObject GameObject_BARRIER_B;
	GameObject GameObject_BARRIER_C;
	GameObject GameObject_BARRIER_D;
	GameObject Train1;
	GameObject Train2;
	Vector3 TrainV3_1;
	Vector3 TrainV3_2;
	/// <summary>
	/// Each train's mode is either "fast" or "slow". FixedUpdate eases TrainsSpeed1 and
	/// TrainsSpeed2 toward their mode every physics step.
	/// </summary>
	string TrainsSpeedString1 = "fast";
	string TrainsSpeedString2 = "fast";
	float TrainsSpeed1;
	float TrainsSpeed2;
	public GameObject Panel_Gameplay;
	public GameObject Panel_Paused;
	public GameObject Panel_Complete;
	public GameObject Panel_Failed;
	public GameObject Panel_RewVideo;
	public GameObject Panel_Help;
	public GameObject ENV;
	public Material GreenA;
	public Material RedA;
	public AudioClip BellSound;
	public AudioClip ButtonSound;
	public AudioClip TrainNoise;
	AudioSource audioSource;
	public GameObject TextFailed;

	/// <summary>
	/// Set in Awake, so it points to the last GamePlayManager that woke.
	/// </summary>
	private static GamePlayManager instancee=null;
	
	public static GamePlayManager Instancee
	{
		get{return instancee;}
	}
	void Awake () 
	{
		instancee=this;
	}
	
	int mission;
	GameObject PauseButton;
	GameObject CAM_BUTTON;
	GameObject SButton;

	GameObject slider;

	public bool missionfail;
	void  Start ()
	{
		missionfail=false;

		// Camera turns start from CAM_CUBE's rotation in the scene. Cam_Button later changes this
		// target and Update eases toward it.
		targetRotation = GameObject.Find ("CAM_CUBE").transform.rotation;


		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GameStop=false;
		// The GetInt calls for "Removeads" and "Sound" below read 0 when the key is missing, so
		// ads run and sound is paused by default.
		PlayerPrefs.SetInt("TimeOverRewVideo",1);
		if(Application.loadedLevel!=1)
		{
			if(PlayerPrefs.GetInt("Removeads")==0)
			{
				AdsManager.Instance.HideBanner();
			}
		}




		int bgRandom;
		// The int overload of Random.Range excludes its upper bound, so this picks 1 or 2 and
		// loads material "t1" or "t2".
		bgRandom = Random.Range (1,3);
		Material bg =  Resources.Load("t"+bgRandom,typeof(Material)) as Material;
		GameObject.Find("Quad (1)").GetComponent<MeshRenderer>().material = bg;


		GameObject.Find ("Main Camera").GetComponent<Camera> ().fieldOfView = 60;

		Panel_Help.SetActive(true);

		TrainsSpeedString1 = "fast";
		TrainsSpeedString2 = "fast";


		// SetMissionsData reads the same key again. HelpForMissions and SetTaskData use the
		// mission field set here.
		mission=PlayerPrefs.GetInt("CurrentMission",1);
		
		SetMissionsData();

		HelpForMissions();

		// passedVehicles is static and keeps its value across scene loads, so it is reset here at
		// the start of each level.
		passedVehicles=0;
		
		PauseButton = GameObject.Find( "PAUSE");
		CAM_BUTTON= GameObject.Find("CAM_ROT");
		SButton=GameObject.Find("S");
		slider=GameObject.Find("Slider");

	
		

		if(slider){
			// Once the game runs, FixedUpdate copies the slider value into the camera's field of
			// view, which replaces the 60 set above.
			slider.GetComponent<Slider>().maxValue=65;
			slider.GetComponent<Slider>().value=65;

		}

		audioSource=GetComponent<AudioSource>();

		ENV.SetActive(true);
		Panel_Gameplay.SetActive(false);
		Panel_Paused.SetActive(false);
		Panel_Complete.SetActive(false);
		Panel_Failed.SetActive(false);
		Panel_RewVideo.SetActive(false);
		Panel_Help.SetActive(true);
		
		Train1=GameObject.Find("train1");
		Train2=GameObject.Find("train2");
		TrainV3_1=Train1.transform.position;
		TrainV3_2=Train2.transform.position;
		TrainsSpeed1=15;
		TrainsSpeed2=15;

		
		BARIER_A_CLOSED=true;
		BARIER_B_CLOSED=true;
		BARIER_C_CLOSED=true;
		BARIER_D_CLOSED=true;
		GameObject_BARRIER_A=GameObject.Find("BARIERA");
		GameObject_BARRIER_B=GameObject.Find("BARIERB");
		GameObject_BARRIER_C=GameObject.Find("BARIERC");
		GameObject_BARRIER_D=GameObject.Find("BARIERD");
		
		if(PlayerPrefs.GetInt("Sound")==0){
			AudioListener.pause=true;
		}else{AudioListener.pause=false;}
		// 0.99 rather than 0 keeps Invoke timers running while every "== 1" check below still
		// counts the game as paused.
		Time.timeScale=0.99f;
		Invoke("HideTime",1);
	}
	
	float time;
	public Text CountDownTimer;
	public Text TaskTimer;

	/// <summary>
	/// One countdown tick, chained with ShowTime so it repeats about every second. When paused, the
	/// chain keeps running but skips the decrement.
	/// </summary>
	void HideTime()
	{
		if(Time.timeScale==1 && !GameStop )
		{
			
			
			// This tests the text from the previous tick, before the decrement. The timer turns
			// red on the tick that moves it from 00:10 to 00:09.
			if(CountDownTimer.text =="00:10" )
			{
				GameObject obj= GameObject.Find("timer");
				if(obj)
				{
					obj.GetComponent<Animator>().enabled=true;
				}
				
				CountDownTimer.color=Color.red;
				
				if(GameObject.Find("TimerBgFlare"))
				{
					GameObject.Find("TimerBgFlare").transform.GetComponent<Image>().color=new Color(1,0,0,0.3f);
				}
				if(GameObject.Find("TimerBgFlare1"))
				{
					GameObject.Find("TimerBgFlare1").transform.GetComponent<Image>().color=new Color(1,0,0,0.3f);
				}
			}
			
			time = time - 1;
			// Example: time 80 becomes 79, giving Floor(79/60) = 1 and 79 % 60 = 19, so the text
			// is "01:19".
			var minutes = Mathf.Floor(time / 60);
			var seconds = time % 60;
			
			CountDownTimer.text = minutes.ToString("00") + ":" + seconds.ToString("00") ;
			
			if(CountDownTimer.text=="00:00" )
			{
				// MissionFailed does nothing if GameStop is already set or the game is paused. The
				// "Time Over" text and the audio pause below still apply.
				MissionFailed();
				TextFailed.GetComponent<Text>().text="Time Over";
				AudioListener.pause=true;
			}
		}
		
		Invoke("ShowTime",0.5f);
	}
	
	void ShowTime()
	{
		CountDownTimer.transform.gameObject.SetActive(true);
		Invoke("HideTime",0.5f);
	}
	
	/// <summary>
	/// Speed easing runs at the physics rate. In "fast" mode 10 becomes 10.3, then 10.609, and so
	/// on until it reaches 15, and anything above 15 is clamped back to 15.
	/// </summary>
	void FixedUpdate()
	{

		if(Time.timeScale==1 && !GameStop)
		{
			
			if(slider){
				GameObject.Find ("Main Camera").GetComponent<Camera> ().fieldOfView = slider.GetComponent<Slider>().value;
			}

			if(TrainsSpeedString1=="fast")
			{
				if(TrainsSpeed1>15){TrainsSpeed1=15;}
				else if(TrainsSpeed1<15){ TrainsSpeed1=TrainsSpeed1*1.03f;}
			}
			else if(TrainsSpeedString1=="slow")
			{
				// In "slow" mode each step multiplies by 0.97. Below 0.01 the speed is reset to
				// 0.01, so it swings between 0.01 and 0.0097 and the train never quite stops.
				if(TrainsSpeed1<0.01f){TrainsSpeed1=0.01f;}
				else if(TrainsSpeed1<=15){ TrainsSpeed1=TrainsSpeed1*0.97f;}
			}
			
			
			if(TrainsSpeedString2=="fast")
			{
				if(TrainsSpeed2>15){TrainsSpeed2=15;}
				else if(TrainsSpeed2<15){ TrainsSpeed2=TrainsSpeed2*1.03f;}
			}
			else if(TrainsSpeedString2=="slow")
			{
				if(TrainsSpeed2<0.01f){TrainsSpeed2=0.01f;}
				else if(TrainsSpeed2<=15){ TrainsSpeed2=TrainsSpeed2*0.97f;}
			}
		}
	}
	
	public float smooth = 1F;
	private Quaternion targetRotation;
	private float Cam_Times;
	


	public void Cam_Button()
	{
		// This accepts a press only once per two seconds. Each accepted press turns the target 61
		// degrees about the vertical axis, and Update eases toward it.
		if(Cam_Times < Time.time)
		{   
			targetRotation *= Quaternion.AngleAxis(61, Vector3.up);
			Cam_Times = Time.time +2;
		}//Camera Rotation start.
	}// Cam_Button function end.



	void Update()
	{
		// Lerp with smooth * deltaTime covers a fraction of the remaining angle each frame, so the
		// turn slows down as it nears the target.
		GameObject.Find("CAM_CUBE").transform.rotation = Quaternion.Lerp(GameObject.Find("CAM_CUBE").transform.rotation, targetRotation, smooth * Time.deltaTime);
		//Camera rotation Buttons

		if(Application.loadedLevel==1)
		{
			// In scene 1 this runs every frame: the timer is held at 31, both panels stay hidden,
			// barriers A and B stay open, and taps are ignored.
			time=31;
			Panel_Gameplay.SetActive(false);
			Panel_Help.SetActive(false);
			BARIER_A_CLOSED=false;
			BARIER_B_CLOSED=false;
		}

		// Game start code
		if(Time.timeScale==1f)
		{
			if(Train1)
			{
				// Translate moves along the train's local z axis, so each train keeps to its own
				// track direction.
				Train1.transform.Translate(0,0,TrainsSpeed1*Time.deltaTime);
			}
			if(Train2)
			{
				Train2.transform.Translate(0,0,TrainsSpeed2*Time.deltaTime);
			}
			
			
			if(Train1)
			{
				Train1.GetComponent<Rigidbody>().mass=20005;
			}
			if(Train2)
			{
				Train2.GetComponent<Rigidbody>().mass=20005;
			}
			
			// At exactly speed 5 neither branch runs, so the audio keeps its current state.
			if(TrainsSpeed1<5 && Train1)
			{
				Train1.GetComponent<AudioSource>().enabled=false;
			}
			
			if(TrainsSpeed1>5 && Train1 && !Train1.GetComponent<AudioSource>().enabled)
			{
				Train1.GetComponent<AudioSource>().enabled=true;
				
				Train1.GetComponent<AudioSource>().PlayOneShot(TrainNoise);
			}
			
			if(TrainsSpeed2<5 && Train2)
			{
				Train2.GetComponent<AudioSource>().enabled=false;
			}
			if(TrainsSpeed2>5 && Train2 && ! Train2.GetComponent<AudioSource>().enabled)
			{
				Train2.GetComponent<AudioSource>().enabled=true;
				
				Train2.GetComponent<AudioSource>().PlayOneShot(TrainNoise);
			}
			
			if(Input.GetMouseButtonDown(0) && Application.loadedLevel!=1 )
			{
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// Only colliders within 200 units are hit. Each tap flips the one barrier it hits,
				// plays the bell, and sets its marker to GreenA when closed or RedA when open.
				if (Physics.Raycast(ray, out hit, 200))
				{
					if(hit.transform.name=="BARIERA" && !BARIER_A_CLOSED )
					{
						BARIER_A_CLOSED=true;
						audioSource.PlayOneShot(BellSound);
						hit.transform.GetChild(0).GetComponent<MeshRenderer>().material=GreenA;
					}
					else if(hit.transform.name=="BARIERA" && BARIER_A_CLOSED)
					{
						BARIER_A_CLOSED=false;
						audioSource.PlayOneShot(BellSound);
						hit.transform.GetChild(0).GetComponent<MeshRenderer>().material=RedA;
					}
					else if(hit.transform.name=="BARIERB" && !BARIER_B_CLOSED)
					{
						hit.transform.GetChild(0).GetComponent<MeshRenderer>().material=GreenA;
						BARIER_B_CLOSED=true;
						audioSource.PlayOneShot(BellSound);
					}
					else if(hit.transform.name=="BARIERB" && BARIER_B_CLOSED)
					{
						hit.transform.GetChild(0).GetComponent<MeshRenderer>().material=RedA;
						BARIER_B_CLOSED=false;
						audioSource.PlayOneShot(BellSound);
					}
					
					// This starts a second if-chain for C and D. A hit can name only one object,
					// so at most one barrier changes per tap.
					if(hit.transform.name=="BARIERC" && !BARIER_C_CLOSED )
					{
						BARIER_C_CLOSED=true;
						audioSource.PlayOneShot(BellSound);
						hit.transform.GetChild(0).GetComponent<MeshRenderer>().material=GreenA;
					}
					else if(hit.transform.name=="BARIERC" && BARIER_C_CLOSED)
					{
						BARIER_C_CLOSED=false;
						audioSource.PlayOneShot(BellSound);
						hit.transform.GetChild(0).GetComponent<MeshRenderer>().material=RedA;
					}
					else if(hit.transform.name=="BARIERD" && !BARIER_D_CLOSED)
					{
						hit.transform.GetChild(0).GetComponent<MeshRenderer>().material=GreenA;
						BARIER_D_CLOSED=true;
						audioSource.PlayOneShot(BellSound);
					}
					else if(hit.transform.name=="BARIERD" && BARIER_D_CLOSED)
					{
						hit.transform.GetChild(0).GetComponent<MeshRenderer>().material=RedA;
						BARIER_D_CLOSED=false;
						audioSource.PlayOneShot(BellSound);
					}
				}
			}
			
			//********** END
			
			if(Application.loadedLevel!=1)
			{
				
				// The flags are applied to the scene every frame. A closed barrier shows its green
				// marker and its parent is tilted to x = -90, and an open barrier shows red with x
				// = 0.
				if(BARIER_A_CLOSED)
				{
					Green1.SetActive(true);
					Red1.SetActive(false);
					GameObject_BARRIER_A.transform.parent.transform.rotation=Quaternion.Euler(-90,180,0);
				}else if(!BARIER_A_CLOSED)
				{
					Green1.SetActive(false);
					Red1.SetActive(true);
					GameObject_BARRIER_A.transform.parent.transform.rotation=Quaternion.Euler(0,180,0);
				}
				if(BARIER_B_CLOSED)
				{
					Green2.SetActive(true);
					Red2.SetActive(false);
					GameObject_BARRIER_B.transform.parent.transform.rotation=Quaternion.Euler(-90,0,0);
				}else if(!BARIER_B_CLOSED)
				{
					Green2.SetActive(false);
					Red2.SetActive(true);
					GameObject_BARRIER_B.transform.parent.transform.rotation=Quaternion.Euler(0,0,0);
				}
				
				
				// Barrier C drives the Green4/Red4 pair and barrier D drives Green3/Red3.
				if(BARIER_C_CLOSED && GameObject_BARRIER_C )
				{
					Green4.SetActive(true);
					Red4.SetActive(false);
					GameObject_BARRIER_C.transform.parent.transform.rotation=Quaternion.Euler(-90,90,0);
				}
				else if(!BARIER_C_CLOSED && GameObject_BARRIER_C )
				{
					GameObject_BARRIER_C.transform.parent.transform.rotation=Quaternion.Euler(0,90,0);
					Green4.SetActive(false);
					Red4.SetActive(true);
				}
				
				if(BARIER_D_CLOSED && GameObject_BARRIER_D )
				{
					GameObject_BARRIER_D.transform.parent.transform.rotation=Quaternion.Euler(-90,270,0);
					
					Green3.SetActive(true);
					Red3.SetActive(false);
				}
				else if(!BARIER_D_CLOSED && GameObject_BARRIER_D )
				{
					GameObject_BARRIER_D.transform.parent.transform.rotation=Quaternion.Euler(0,270,0);
					Green3.SetActive(false);
					Red3.SetActive(true);
				}
				
				if(GameObject_BARRIER_C && GameObject_BARRIER_D){
					
					
					// Unity reports the -90 tilt set above as 270. A closed C lets train 2 run
					// fast, and an open C slows train 2 only while its z lies between -30 and 5.
					if(GameObject_BARRIER_C.transform.parent.transform.eulerAngles.x==270){
						TrainsSpeedString2="fast";
					}
					// Load 2
					if(GameObject_BARRIER_C.transform.parent.transform.eulerAngles.x==0){
						if(Train2.transform.position.z<=5)
						{
							if(Train2.transform.position.z>=-30){
								TrainsSpeedString2="slow";
							}
						}
					}


					
					if(GameObject_BARRIER_D.transform.parent.transform.eulerAngles.x==270){
						TrainsSpeedString1="fast";
					}
					// D controls train 1 in the same way, slowing it only while its z lies between
					// -5 and 30.
					if(GameObject_BARRIER_D.transform.parent.transform.eulerAngles.x==0){
						if(Train1.transform.position.z<=30)
						{
							if(Train1.transform.position.z>=-5){
								TrainsSpeedString1="slow";
							}
						}
					}
				}
			}
			
			
			// The in-play buttons and slider are shown while running and hidden whenever timeScale
			// is not 1, in scenes from index 2 up.
			if(Application.loadedLevel>=2)
			{
				PauseButton.SetActive(true);
				CAM_BUTTON.SetActive(true);
				SButton.SetActive(true);
				slider.SetActive(true);
	
			}



			
		}
		
		
		
		
		
		else if(Time.timeScale!=1 )
		{
			if(Application.loadedLevel>=2)
			{
				PauseButton.SetActive(false);
				CAM_BUTTON.SetActive(false);
				SButton.SetActive(false);
				slider.SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// Puts train 1 back at a fixed starting point on its track. Its speed and mode are left
	/// unchanged.
	/// </summary>
	public void ResetTrain1()
	{
		Train1.transform.position=new Vector3(10.41f,0.16f,455);
	}
	
	public void ResetTrain2()
	{
		Train2.transform.position=new Vector3(-13.3f,0.16f,-455);
	}
	
	/// <summary>
	/// This is the only place in this class that first sets timeScale to 1, so the countdown, train
	/// movement and taps all wait for it.
	/// </summary>
	public void MissionStart()
	{
		
		Time.timeScale=1;
		Panel_Paused.SetActive(false);
		Panel_RewVideo.SetActive(false);
		Panel_Help.SetActive(false);
		Panel_Gameplay.SetActive(true);
	}
	
	
	public void RESTART()
	{
		audioSource.PlayOneShot(ButtonSound);
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Setting 0.99 rather than 0 lets the countdown chain keep ticking without changing the time.
	/// The help panel stays hidden while paused.
	/// </summary>
	public void PAUSE()
	{
		if(Application.loadedLevel!=1 && PlayerPrefs.GetInt("Removeads")==0 )
		{
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.ShowBannerAtTop();

		}
		audioSource.PlayOneShot(ButtonSound);
		AudioListener.pause=true;
		Panel_Gameplay.SetActive(true);
		Panel_Paused.SetActive(true);
		Panel_RewVideo.SetActive(false);
		Panel_Help.SetActive(false);
		Time.timeScale=0.99f;
		
		
	}
	
	public void RESUME()
	{
		if(Application.loadedLevel!=1 && PlayerPrefs.GetInt("Removeads")==0 )
		{
			AdsManager.Instance.HideBanner();
		}
		
		Panel_Gameplay.SetActive(true);
		Panel_Paused.SetActive(false);
		Panel_RewVideo.SetActive(false);
		Panel_Help.SetActive(false);
		Time.timeScale=1;
		// Sound is restored from the saved setting rather than always turned back on, because
		// PAUSE forced it off.
		if(PlayerPrefs.GetInt("Sound")==0){
			AudioListener.pause=true;
		}else{AudioListener.pause=false;}
		
		audioSource.PlayOneShot(ButtonSound);
		
		
	}
	
	public void NEXT()
	{
		audioSource.PlayOneShot(ButtonSound);

		// Without a saved key this GetInt returns 0, so it takes this branch and stores 1 + 1 = 2.
		// At mission 10 it loads scene index 0 instead.
		if(PlayerPrefs.GetInt("CurrentMission")!=10)
		{
			PlayerPrefs.SetInt("CurrentMission",PlayerPrefs.GetInt("CurrentMission",1)+1);
			
			Application.LoadLevel("MainMenu");
		}
		else
		{
			Application.LoadLevel(0);
		}
	}
	
	public void HOME()
	{
		audioSource.PlayOneShot(ButtonSound);
	
		Application.LoadLevel("MainMenu");
		
	}
	
	public void RateUs()
	{
		audioSource.PlayOneShot(ButtonSound);
	
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.railroad.crossing");
	}
	public static bool GameStop;
	
	/// <summary>
	/// The timeScale and GameStop guard lets only the first of completion or failure take effect.
	/// Later calls, such as repeated SetTaskData hits, are ignored.
	/// </summary>
	public void MissionCompleted()
	{
		if(Time.timeScale==1 && !GameStop)
		{
			if(PlayerPrefs.GetInt("CurrentMission")==10) 
			{
			}
			else
			{
				// This stores 2 for the next mission's "Level_" key, for example "Level_4" after
				// mission 3. Mission 10 writes nothing.
				PlayerPrefs.SetInt("Level_"+(PlayerPrefs.GetInt("CurrentMission",1)+1),2);
			}
			DelayComplete();
			Panel_Gameplay.SetActive(true);
			Panel_Paused.SetActive(false);
			Panel_Complete.SetActive(true);
			Panel_Failed.SetActive(false);
			Panel_RewVideo.SetActive(false);
			Panel_Help.SetActive(false);
			GameStop=true;
			
		}
	}
	
	public void DelayComplete()
	{
		Invoke("AdMissionComplete",2);
	}
	
	
	/// <summary>
	/// This runs two scaled seconds after the end screen appears. Setting 0.99 here also hides the
	/// in-play buttons through Update.
	/// </summary>
	public void AdMissionComplete()
	{
		if(Application.loadedLevel!=1 && PlayerPrefs.GetInt("Removeads")==0 )
		{
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.ShowBannerAtTop();
		}
		Time.timeScale=0.99f;
	}
	
	public void MissionFailed()
	{
		if(Time.timeScale==1 && !GameStop)
		{
			DelayFailed();
			
			
			Panel_Gameplay.SetActive(true);
			Panel_Paused.SetActive(false);
			Panel_Complete.SetActive(false);
			Panel_RewVideo.SetActive(false);
			Panel_Help.SetActive(false);
			Panel_Failed.SetActive(true);
			GameStop=true;
		}
	}
	
	
	public void DelayFailed()
	{
		Invoke("AdMissionFailed",2);
	}
	
	public void AdMissionFailed()
	{
		if(Application.loadedLevel!=1 && PlayerPrefs.GetInt("Removeads")==0 )
		{
				AdsManager.Instance.ShowInterstitial();
				AdsManager.Instance.ShowBannerAtTop();
		}
		// missionfail turns true only after this delay, not when the failed panel opens.
		missionfail=true;
	}
	
	
	/// <summary>
	/// Sets the countdown start and the "0/target" label for missions 1 to 10. Any other value
	/// leaves time unchanged and shows "No Data".
	/// </summary>
	void SetMissionsData()
	{
		mission=PlayerPrefs.GetInt("CurrentMission",1);

		string TaskData="No Data";
		if(mission==1)
		{
			time=80;
			TaskData="0/10";
			
		}
		if(mission==2)
		{
			time=120;
			TaskData="0/15";
		}
		if(mission==3)
		{
			time=75;
			TaskData="0/20";
		}
		if(mission==4)
		{
			time=110;
			TaskData="0/30";
		}
		if(mission==5)
		{
			time=180;
			TaskData="0/50";
		}
		if(mission==6)
		{
			time=200;
			TaskData="0/60";
		}
		if(mission==7)
		{
			time=230;
			TaskData="0/70";
		}
		if(mission==8)
		{
			time=260;
			TaskData="0/80";
		}
		if(mission==9)
		{
			time=310;
			TaskData="0/100";
		}
		if(mission==10)
		{
			time=380;
			TaskData="0/120";
		}
		TaskTimer.text=TaskData;
	}
	
	public static int passedVehicles;
	
	/// <summary>
	/// The targets here must match the labels in SetMissionsData. For a mission outside 1 to 10 the
	/// target stays 0, so any call completes the mission.
	/// </summary>
	public void SetTaskData()
	{
		

		int missiondata=0;
		if(mission==1)
		{
			missiondata=10;
			
		}
		if(mission==2)
		{
			missiondata=15;
		}
		if(mission==3)
		{
			missiondata=20;
		}
		if(mission==4)
		{
			missiondata=30;
		}
		if(mission==5)
		{
			missiondata=50;
		}
		if(mission==6)
		{
			missiondata=60;
		}
		if(mission==7)
		{
			missiondata=70;
		}
		if(mission==8)
		{
			missiondata=80;
		}
		if(mission==9)
		{
			missiondata=100;
		}
		if(mission==10)
		{
			missiondata=120;
		}
		
		

		
		TaskTimer.text=passedVehicles+"/"+missiondata;
		// For example, mission 2 with passedVehicles 15 shows "15/15" and calls MissionCompleted.
		if(missiondata<=passedVehicles)
		{
			MissionCompleted();
			
		}
	}
	
	public void HelpForMissions()
	{
		string TaskData="No Data";
		if(mission==1)
		{
			TaskData=" > : MISSION 1 \n > : Click On Barriers to Control Crossing. \n > : Pass 10 vehicles From Railway Line road Cross.";
			
		}
		if(mission==2)
		{
			TaskData=" > : MISSION 2 \n > : Click On Barriers to Control Crossing. \n > : Pass 15 vehicles From Railway Line road Cross.";
		}
		if(mission==3)
		{
			TaskData=" > : MISSION 3 \n > : Click On Barriers to Control Crossing. \n > : Pass 20 vehicles From Railway Line road Cross.";
		}
		if(mission==4)
		{
			TaskData=" > : MISSION 4 \n > : Click On Barriers to Control Crossing. \n > : Pass 30 vehicles From Railway Line road Cross.";
		}
		if(mission==5)
		{
			TaskData=" > : MISSION 5 \n > : Click On Barriers to Control Crossing. \n > : Pass 50 vehicles From Railway Line road Cross.";
		}
		if(mission==6)
		{
			TaskData=" > : MISSION 6 \n > : Click On Barriers to Control Crossing. \n > : Pass 60 vehicles From Railway Line road Cross. Stop Train using Train Signals and Pass Ambulance Fast";
		}
		if(mission==7)
		{
			TaskData=" > : MISSION 7 \n > : Click On Barriers to Control Crossing. \n > : Pass 70 vehicles From Railway Line road Cross.";
		}
		if(mission==8)
		{
			TaskData=" > : MISSION 8 \n > : Click On Barriers to Control Crossing. \n > : Pass 80 vehicles From Railway Line road Cross. Stop Train using Train Signals and Pass Ambulance Fast";
		}
		if(mission==9)
		{
			TaskData=" > : MISSION 9 \n > : Click On Barriers to Control Crossing. \n > : Pass 100 vehicles From Railway Line road Cross.";
		}
		if(mission==10)
		{
			TaskData=" > : MISSION 10 \n > : Click On Barriers to Control Crossing. \n > : Pass 120 vehicles From Railway Line road Cross.";
		}
		
		if(Application.loadedLevel!=1)
		{

			// The brief is written into the Text on the help panel's fourth child, so the panel's
			// child order must keep that Text at index 3.
			Panel_Help.transform.GetChild(3).transform.GetComponent<Text>().text=TaskData;
		}
	}
}
