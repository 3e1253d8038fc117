/*
 * Runs the game as a console program in place of the Unity player. Start registers the level names
 * and Build with Engine, stores the mission and sound choice in PlayerPrefs and loads level 2.
 * Every load empties the scene and calls Build, which makes a fresh GamePlayManager. Run turns one
 * text command into an input or a method call, advances whole frames and returns Screen's one-line
 * summary. The static slider stays null until Build has made a level other than 0.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The game's start outside Unity: it plays the engine's part, building the level that GamePlayManager
// looks up, running its frames (50 a second) and handing it the player's commands, one a line.
public static class Program
{
	static Slider slider;

	public static void Main(string[] args)
	{
		string screen=Start(args.Length>0 ? int.Parse(args[0]) : 1);
		Console.WriteLine(GamePlayManager.Instancee.Panel_Help.transform.GetChild(3).GetComponent<Text>().text);
		Console.WriteLine(screen);
		string line;
		while((line=Console.ReadLine())!=null)
		{
			Console.WriteLine(Run(line));
		}
	}

	// As the menu would: the chosen mission, sound on, then the mission level.
	public static string Start(int mission)
	{
		Engine.Levels=new[]{"Splash","MainMenu","Gameplay"};
		Engine.Build=Build;
		PlayerPrefs.SetInt("CurrentMission",mission);
		PlayerPrefs.SetInt("Sound",1);
		return Run("load 2");
	}

	/// <summary>
	/// Every command except a wait shorter than one frame is followed by at least one 0.02-second
	/// frame before Screen is read, so the returned line already shows the command's effect.
	/// </summary>
	public static string Run(string command)
	{
		string[] word=command.Trim().Split(' ');
		var manager=GamePlayManager.Instancee;
		int frames=1;
		if(word[0]=="click")
		{
			// Only stores the position and a pending click; the next Engine.Frame makes
			// Input.GetMouseButtonDown(0) true for that one frame alone.
			Engine.Click(float.Parse(word[1]),float.Parse(word[2]));
		}
		else if(word[0]=="slider")
		{
			slider.value=float.Parse(word[1]);
		}
		else if(word[0]=="vehicle")
		{
			GamePlayManager.passedVehicles++;
			manager.SetTaskData();
		}
		else if(word[0]=="wait")
		{
			// The count is truncated to whole frames: wait 1 runs 50, wait 0.5 runs 25, and wait
			// 0.01 gives 0.5, so no frame runs at all.
			frames=(int)(float.Parse(word[1])*50);
		}
		else if(word[0]=="load")
		{
			Application.LoadLevel(int.Parse(word[1]));
		}
		else
		{
			// Any other word must name a public instance method declared on GamePlayManager
			// itself, matched case-sensitively, and the method is called with no arguments.
			var button=typeof(GamePlayManager).GetMethod(word[0],BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly);
			if(button==null)
			{
				return "unknown command: "+command;
			}
			button.Invoke(manager,null);
		}
		for(int i=0;i<frames;i++)
		{
			Engine.Frame(0.02f);
		}
		return Screen();
	}

	/// <summary>
	/// Level 0 builds nothing, so only its number is returned. Panels and lights list the names
	/// whose own active flag is set, and ' red' is added only when the timer colour equals
	/// Color.red field for field.
	/// </summary>
	static string Screen()
	{
		string level="level "+Application.loadedLevel;
		var m=GamePlayManager.Instancee;
		if(Application.loadedLevel==0)
		{
			return level;
		}
		return level+" | panels "+Shown(m.Panel_Gameplay,m.Panel_Paused,m.Panel_Complete,m.Panel_Failed,m.Panel_RewVideo,m.Panel_Help)
			+" | timer "+m.CountDownTimer.text+(m.CountDownTimer.color.Equals(Color.red) ? " red" : "")+" | task "+m.TaskTimer.text
			+" | lights "+Shown(m.Green1,m.Green2,m.Green3,m.Green4,m.Red1,m.Red2,m.Red3,m.Red4)
			+" | train1 "+GameObject.Find("train1").transform.position+" train2 "+GameObject.Find("train2").transform.position
			+" | camera "+GameObject.Find("CAM_CUBE").transform.eulerAngles.y.ToString("0")+" fov "+Camera.main.fieldOfView;
	}

	static string Shown(params GameObject[] objects)
	{
		return string.Join(",",objects.Where(o=>o.activeSelf).Select(o=>o.name));
	}

	// The scene as the editor held it; level 0, the first screen, is not part of this code.
	static void Build(int level)
	{
		if(level==0)
		{
			return;
		}
		new GameObject("CAM_CUBE");
		var camera=new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		// Looking straight down from 100 up, Euler(90,0,0) turns the camera's forward to -y,
		// screen up to world +z and screen right to +x. This is how click positions land on the
		// barriers.
		camera.transform.position=new Vector3(0,100,0);
		camera.transform.rotation=Quaternion.Euler(90,0,0);
		new GameObject("Quad (1)").AddComponent<MeshRenderer>();
		Train("train1",new Vector3(10.41f,0.16f,455),180);
		Train("train2",new Vector3(-13.3f,0.16f,-455),0);
		Barrier("BARIERA",40,10);
		Barrier("BARIERB",-40,-10);
		Barrier("BARIERC",-25,-30);
		Barrier("BARIERD",25,30);
		new GameObject("PAUSE");
		new GameObject("CAM_ROT");
		new GameObject("S");
		slider=new GameObject("Slider").AddComponent<Slider>();
		new GameObject("timer").AddComponent<Animator>().enabled=false;
		new GameObject("TimerBgFlare").AddComponent<Image>();
		new GameObject("TimerBgFlare1").AddComponent<Image>();
		new GameObject("AdsManager").AddComponent<AdsManager>();
		var managerObject=new GameObject("GamePlayManager");
		managerObject.AddComponent<AudioSource>();
		// Awake runs inside this AddComponent, before the loop below fills the public fields;
		// Start waits for the next frame, when all of them are set.
		var manager=managerObject.AddComponent<GamePlayManager>();
		// GetFields() gives every public field, static ones too. GameObject and Text fields get
		// new objects named after the field, and Material or AudioClip fields get a blank asset of
		// that name, which is the name a played sound prints.
		foreach(var field in typeof(GamePlayManager).GetFields())
		{
			if(field.FieldType==typeof(GameObject))
			{
				field.SetValue(manager,new GameObject(field.Name));
			}
			else if(field.FieldType==typeof(Text))
			{
				field.SetValue(manager,new GameObject(field.Name).AddComponent<Text>());
			}
			else if(field.FieldType==typeof(Material) || field.FieldType==typeof(AudioClip))
			{
				var asset=(UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				asset.name=field.Name;
				field.SetValue(manager,asset);
			}
		}
		for(int i=0;i<4;i++)
		{
			new GameObject("Help"+i).transform.parent=manager.Panel_Help.transform;
		}
		manager.Panel_Help.transform.GetChild(3).gameObject.AddComponent<Text>();
		manager.TextFailed.AddComponent<Text>();
		foreach(var red in new[]{manager.Red1,manager.Red2,manager.Red3,manager.Red4})
		{
			red.SetActive(false);
		}
	}

	static void Train(string name,Vector3 position,float turn)
	{
		var train=new GameObject(name);
		train.transform.position=position;
		train.transform.rotation=Quaternion.Euler(0,turn,0);
		train.AddComponent<Rigidbody>();
		train.AddComponent<AudioSource>();
	}

	static void Barrier(string name,float x,float z)
	{
		var barrier=new GameObject(name);
		barrier.transform.parent=new GameObject(name+" pivot").transform;
		barrier.transform.position=new Vector3(x,0,z);
		barrier.AddComponent<SphereCollider>().radius=4;
		var arm=new GameObject(name+" arm");
		arm.transform.parent=barrier.transform;
		arm.AddComponent<MeshRenderer>();
	}
}
