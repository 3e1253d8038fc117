/*
 * Plays the game through Program.Start and Program.Run and checks the screen lines they return,
 * objects in the built scene, PlayerPrefs and everything printed. Play clears PlayerPrefs and
 * sends the console into this test's own StringWriter before starting, so the lines the ad and
 * audio classes print can be asserted. Engine, Time, PlayerPrefs and GamePlayManager's static
 * fields are shared by all tests. xUnit runs the tests of one class one after another, and each
 * test's first load rebuilds the scene.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the game from the example's start, as a player would.
public class GameTests
{
	StringWriter printed=new StringWriter();

	string Play(int mission,params string[] commands)
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(printed);
		string screen=Program.Start(mission);
		foreach(var command in commands)
		{
			screen=Program.Run(command);
		}
		return screen;
	}

	string Run(string command)
	{
		return Program.Run(command);
	}

	[Fact]
	public void MissionStartsOnItsHelpAndTask()
	{
		string screen=Play(3);
		Assert.Contains("MISSION 3",GamePlayManager.Instancee.Panel_Help.transform.GetChild(3).GetComponent<Text>().text);
		Assert.Contains("panels Panel_Help | timer  | task 0/20 |",screen);
		Assert.Matches("^t[12]$",GameObject.Find("Quad (1)").GetComponent<MeshRenderer>().material.name);
		Assert.Contains("panels Panel_Gameplay | timer  | task 0/20 | lights Green1,Green2,Green3,Green4 |",Run("MissionStart"));
		Assert.Contains("timer 01:14 |",Run("wait 1.1"));
		PlayerPrefs.DeleteAll();
		// With CurrentMission cleared, the reload shows a task of 10, as mission 1 does.
		Assert.Contains("task 0/10 |",Run("load 2"));
	}

	[Fact]
	public void CountdownRunsWhilePlayingAndEndsInTimeOver()
	{
		Assert.Contains("timer 01:18 |",Play(1,"MissionStart","wait 2.1","PAUSE","wait 3"));
		Run("RESUME");
		string screen="";
		// Waits in half-second steps, at most 200 of them, until the countdown reaches ten
		// seconds. From there it shows in red and ends in Time Over.
		for(int i=0;i<200 && !screen.Contains("timer 00:10 |");i++)
		{
			screen=Run("wait 0.5");
		}
		Assert.Contains("timer 00:10 |",screen);
		Assert.Contains("timer 00:09 red |",Run("wait 1.1"));
		Assert.Contains("panels Panel_Gameplay,Panel_Failed | timer 00:00 red |",Run("wait 10"));
		Assert.Equal("Time Over",GamePlayManager.Instancee.TextFailed.GetComponent<Text>().text);
	}

	[Fact]
	public void ClickOnARoadBarrierTogglesIt()
	{
		Play(1,"MissionStart");
		var barrier=GameObject.Find("BARIERA").transform;
		// With the field of view at 65, the camera 100 up casts 588,347 along about (0.40, -1,
		// 0.10), reaching the ground near x 39.9, z 10.0, inside BARIERA's radius-4 sphere at
		// 40,10. The click 212,253 mirrors it onto B at -40,-10, and 400,300 reaches the origin,
		// where there is no barrier.
		Assert.Contains("lights Green2,Green3,Green4,Red1 |",Run("click 588 347"));
		Assert.Equal("RedA",barrier.GetChild(0).GetComponent<MeshRenderer>().material.name);
		Assert.Equal(0,barrier.parent.eulerAngles.x);
		Assert.Contains("sound BellSound",printed.ToString());
		Assert.Contains("lights Green1,Green2,Green3,Green4 |",Run("click 588 347"));
		Assert.Equal("GreenA",barrier.GetChild(0).GetComponent<MeshRenderer>().material.name);
		Assert.Equal(270,barrier.parent.eulerAngles.x);
		Assert.Contains("lights Green1,Green3,Green4,Red2 |",Run("click 212 253"));
		Assert.Contains("lights Green1,Green3,Green4,Red2 |",Run("click 400 300"));
	}

	[Fact]
	public void RedSignalsStopTheTrainsBeforeTheCrossingAndGreenLetsThemGo()
	{
		// 282,159 and 518,441 reach BARIERC at -25,-30 and BARIERD at 25,30 the same way; with
		// both closed, each train halts short of the crossing.
		Assert.Contains("lights Green1,Green2,Red3,Red4 |",Play(1,"MissionStart","click 282 159","click 518 441","wait 40"));
		var train1=GameObject.Find("train1").transform;
		var train2=GameObject.Find("train2").transform;
		Assert.InRange(train1.position.z,-5,30);
		Assert.InRange(train2.position.z,-30,5);
		Assert.False(train1.GetComponent<AudioSource>().enabled);
		Assert.DoesNotContain("sound TrainNoise",printed.ToString());
		Run("click 282 159");
		Run("click 518 441");
		Run("wait 10");
		Assert.True(train1.position.z<-30 && train2.position.z>30);
		Assert.True(train2.GetComponent<AudioSource>().enabled);
		Assert.Contains("sound TrainNoise",printed.ToString());
	}

	[Fact]
	public void VehiclesCompleteTheMissionAndUnlockTheNext()
	{
		Play(1,"MissionStart");
		for(int i=1;i<10;i++)
		{
			Assert.Contains("task "+i+"/10 |",Run("vehicle"));
		}
		Assert.Contains("panels Panel_Gameplay,Panel_Complete |",Run("vehicle"));
		// Finishing mission 1 unlocks mission 2 at once, but the interstitial appears only after
		// the further wait.
		Assert.Equal(2,PlayerPrefs.GetInt("Level_2"));
		Assert.DoesNotContain("interstitial",printed.ToString());
		Run("wait 2.1");
		Assert.Contains("interstitial ad shown",printed.ToString());
		Assert.Contains("banner ad shown at Top",printed.ToString());
		Play(10,"MissionStart");
		for(int i=0;i<120;i++)
		{
			Run("vehicle");
		}
		Assert.True(GamePlayManager.Instancee.Panel_Complete.activeSelf);
		Assert.Equal(0,PlayerPrefs.GetInt("Level_11"));
		PlayerPrefs.DeleteAll();
		Run("load 2");
		Run("MissionStart");
		for(int i=0;i<10;i++)
		{
			Run("vehicle");
		}
		Assert.Equal(2,PlayerPrefs.GetInt("Level_2"));
		Run("NEXT");
		Assert.Equal(2,PlayerPrefs.GetInt("CurrentMission"));
	}

	[Fact]
	public void MissionFailsOnlyWhilePlaying()
	{
		// Before MissionStart a failure is ignored. After it, the Failed panel shows at once,
		// while missionfail and the interstitial follow only after the wait.
		Assert.Contains("panels Panel_Help |",Play(1,"MissionFailed"));
		Run("MissionStart");
		Assert.Contains("panels Panel_Gameplay,Panel_Failed |",Run("MissionFailed"));
		Assert.False(GamePlayManager.Instancee.missionfail);
		Run("wait 2.1");
		Assert.True(GamePlayManager.Instancee.missionfail);
		Assert.Contains("interstitial ad shown",printed.ToString());
	}

	[Fact]
	public void PauseShowsAdsAndHoldsTheGameUntilResume()
	{
		Assert.Contains("panels Panel_Gameplay,Panel_Paused |",Play(1,"MissionStart","PAUSE"));
		Assert.Contains("interstitial ad shown\nbanner ad shown at Top\nsound ButtonSound",printed.ToString());
		Assert.True(AudioListener.pause);
		Assert.Null(GameObject.Find("PAUSE"));
		Assert.Contains("panels Panel_Gameplay |",Run("RESUME"));
		Assert.EndsWith("banner ad hidden\nsound ButtonSound\n",printed.ToString());
		Assert.False(AudioListener.pause);
		Assert.NotNull(GameObject.Find("PAUSE"));
		PlayerPrefs.SetInt("Sound",0);
		Run("RESUME");
		Assert.True(AudioListener.pause);
		Run("PAUSE");
		printed.GetStringBuilder().Clear();
		Run("load 2");
		Assert.Contains("banner ad hidden",printed.ToString());
		PlayerPrefs.SetInt("Removeads",1);
		printed.GetStringBuilder().Clear();
		Run("MissionStart");
		Run("PAUSE");
		Run("RESUME");
		// With Removeads set no ad line is printed; ' ad ' with its spaces matches each ad line
		// the ad classes write.
		Assert.DoesNotContain(" ad ",printed.ToString());
	}

	[Fact]
	public void CameraTurnsOnceInTwoSecondsAndTheSliderSetsItsView()
	{
		Assert.Contains("camera 1 fov 65",Play(1,"MissionStart","Cam_Button"));
		Run("wait 1");
		Run("Cam_Button");
		// A press one second into a turn starts no second one: eight seconds later the yaw reads
		// 61, and a later press brings it to 122.
		Assert.Contains("camera 61 fov 65",Run("wait 8"));
		Run("Cam_Button");
		Run("wait 8");
		Assert.Contains("camera 122 fov 40",Run("slider 40"));
		Run("PAUSE");
		Assert.Contains("fov 40",Run("slider 50"));
	}

	[Fact]
	public void ButtonsReloadOrLeaveTheMission()
	{
		Play(3,"MissionStart","vehicle");
		var game=GamePlayManager.Instancee;
		Assert.Contains("level 2 | panels Panel_Help | timer  | task 0/20 |",Run("RESTART"));
		Assert.NotSame(game,GamePlayManager.Instancee);
		Assert.Contains("sound ButtonSound",printed.ToString());
		// NEXT moves CurrentMission from 3 to 4 and loads the menu, level 1; with mission 10 set
		// it loads level 0, whose screen is only 'level 0'.
		Assert.StartsWith("level 1 |",Run("NEXT"));
		Assert.Equal(4,PlayerPrefs.GetInt("CurrentMission"));
		Assert.StartsWith("level 1 |",Run("HOME"));
		Run("RateUs");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.railroad.crossing",printed.ToString());
		PlayerPrefs.SetInt("CurrentMission",10);
		Assert.Equal("level 0",Run("NEXT"));
	}

	[Fact]
	public void ResetTrainsPutsThemBackAtTheirStart()
	{
		Play(1,"MissionStart","wait 2");
		// Each reset is followed by one frame, in which a train moves 0.3 from its start of 455,
		// giving 454.70. Train2, not yet reset, is 30.6 from -455, which is 102 such frames.
		Assert.Contains("train1 (10.41, 0.16, 454.70) train2 (-13.30, 0.16, -424.40)",Run("ResetTrain1"));
		Assert.Contains("train2 (-13.30, 0.16, -454.70)",Run("ResetTrain2"));
	}

	[Fact]
	public void MainMenuRunsTheTrainsInTheBackground()
	{
		Play(1,"load 1");
		printed.GetStringBuilder().Clear();
		// Time.timeScale is static and survives level loads and tests, so it is set back to 1 here
		// for the two seconds to pass.
		Time.timeScale=1;
		Assert.Contains("level 1 | panels  | timer 00:30 |",Run("wait 2"));
		Assert.True(GameObject.Find("train1").transform.position.z<430);
		Assert.False(GamePlayManager.BARIER_A_CLOSED || GamePlayManager.BARIER_B_CLOSED);
		Run("click 588 347");
		Run("PAUSE");
		Assert.DoesNotContain("BellSound",printed.ToString());
		Assert.DoesNotContain(" ad ",printed.ToString());
	}
}
