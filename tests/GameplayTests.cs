/*
 * Drives a launched game through the text commands of Launched.Run and checks gameplay: stage
 * progress from the joystick axis, platform choice, props, energy and score, checkpoints, restarts
 * and possession, pause, the demon's death and quitting. Most tests reach stage 0 through Play.
 * PlayerPrefs live in a file of the test's own and outlast Launch, so a second Launch in one test
 * sees what the first run stored. Time passes only through "wait", so every duration in the
 * asserts is game time.
 */
using System.Collections.Generic;
using System.Linq;
using Games.Expulsar.Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Expulsar.Tests
{
	public class GameplayTests : Launched
	{
		[Fact]
		public void PlayStartsGameplayWithTheChoicesAndTheTutorialOnce()
		{
			// Unlike Play, this picks Nun on the character menu and Dove on the assistant menu;
			// the last short wait lets the stage start before the asserts.
			string printed = Run("click Skip", "click Play", "click Nun", "click Play", "click Dove", "click Play", "click Play", "click Play", "click Level0", "click Play", "wait 0.1");
			Assert.Contains("sound: LevelStart", printed);
			Assert.True(Shown(View) && Manager.gameplay.activeSelf);
			Assert.Equal("Nun", PlayerClass.Instance.playerName);
			Assert.Equal(2, Manager.mainplayer.transform.childCount);
			Assert.Equal("Dove(Clone)", Manager.AssitantGameobject.transform.GetChild(0).gameObject.name);
			Assert.True(Manager.TutorialCanvas.activeSelf);
			// The tutorial runs on the first gameplay only: ten seconds end it with the Tutorial4
			// sound and hide its canvas.
			Assert.Contains("sound: Tutorial4", Run("wait 10"));
			Assert.False(Manager.TutorialCanvas.activeSelf);

			// The first-gameplay flag stored in PlayerPrefs survives this relaunch, so the
			// tutorial stays hidden the second time.
			Launch();
			Play();
			Assert.False(Manager.TutorialCanvas.activeSelf);
		}

		[Fact]
		public void HoldingTheJoystickFillsTheStageAndBringsTheDemon()
		{
			Play();
			// One second of full axis fills about a tenth of the stage, between 0.08 and 0.11, and
			// moves the background texture offset past 0.9.
			Run("axis Horizontaljoystick 1", "wait 1");
			float held = View.completionSlider.value;
			Assert.InRange(held, 0.08f, 0.11f);
			Assert.True(Manager.upperBig.GetComponent<Renderer>().sharedMaterial.offsets["_MainTex"].x > 0.9f);
			// Releasing the axis freezes progress exactly, so the slider keeps the very same
			// value.
			Run("axis Horizontaljoystick 0", "wait 1");
			Assert.Equal(held, View.completionSlider.value);

			// Ten more seconds cover the remaining nine tenths: SavePoint sounds exactly once on
			// the way, the slider stops at 1 and one demon, the last child of gameplay, is
			// attacking.
			string printed = Run("axis Horizontaljoystick 1", "wait 10");
			Assert.Single(Lines(printed), line => line == "sound: SavePoint");
			Assert.Equal(1f, View.completionSlider.value);
			Assert.Equal(1, Demons);
			Assert.Equal("Attacking", Manager.gameplay.transform.Cast<Transform>().Last().GetComponent<Animator>().state);
		}

		[Fact]
		public void PlatformsNeverRepeatAndEndWithTheLastPrefab()
		{
			Play();
			// This is the level's own list, so the RemoveRange below changes what the later calls
			// choose from.
			List<GameObject> prefabs = Manager.currentLevel.levelData.levelWisePlateFrom;
			View.completionSlider.value = 0.9f;
			// At 0.9 completion, thirty calls never place prefabs[3] and never place the same
			// prefab twice in a row; Skip(1) leaves out the platform placed when the stage
			// started.
			for (int i = 0; i < 30; i++)
				Manager.InstatiatePlatefrom(i);
			string[] placed = Children(Manager.platefromPerant.gameObject).Skip(1).Select(child => child.gameObject.name).ToArray();
			Assert.DoesNotContain(prefabs[3].name + "(Clone)", placed);
			Assert.All(placed.Zip(placed.Skip(1)), pair => Assert.NotEqual(pair.First, pair.Second));

			// Above 0.9 each new platform is prefabs[3]; going through the command line lets Run
			// check that nothing threw.
			View.completionSlider.value = 0.91f;
			Run("send GameManager InstatiatePlatefrom 30", "send GameManager InstatiatePlatefrom 31");
			Assert.All(Children(Manager.platefromPerant.gameObject).TakeLast(2), child => Assert.Equal(prefabs[3].name + "(Clone)", child.gameObject.name));

			// With entries 1 and 2 removed, prefabs[0] is the only choice before the end, so at
			// 0.5 it is placed both times.
			prefabs.RemoveRange(1, 2);
			View.completionSlider.value = 0.5f;
			Run("send GameManager InstatiatePlatefrom 32", "send GameManager InstatiatePlatefrom 33");
			Assert.All(Children(Manager.platefromPerant.gameObject).TakeLast(2), child => Assert.Equal(prefabs[0].name + "(Clone)", child.gameObject.name));
		}

		[Fact]
		public void PropsChangeEnergyAndScore()
		{
			Play();
			// Mirrors plays the negative sound and takes the full bar to 0.5; HolyWaterDroplets
			// adds 0.1 back, to 0.6.
			Assert.Contains("sound: NegativeItem", Run("send PropsManager OnTriggerWithProps Mirrors"));
			Assert.Equal(0.5f, View.energyBarImage.fillAmount, 3);
			Assert.Contains("sound: PositiveItem", Run("send PropsManager OnTriggerWithProps HolyWaterDroplets"));
			Assert.Equal(0.6f, View.energyBarImage.fillAmount, 3);
			// Prop names match case by case: lowercase mirrors plays nothing and leaves the energy
			// at 0.6.
			Assert.DoesNotContain("sound:", Run("send PropsManager OnTriggerWithProps mirrors"));
			Assert.Equal(0.6f, View.energyBarImage.fillAmount, 3);

			// After Mirrors and Cross the popup reads +20 and the score 20; RedHearts raises it to
			// 30, and while possessed LoavesBread shows +8 for 38, which is also stored under key
			// "0" as stage 0's best.
			Text label = GameObjectNamed("ScorePopup").transform.GetChild(0).GetComponent<Text>();
			Run("send PropsManager IncreseScore Mirrors ScorePopup", "send PropsManager IncreseScore Cross ScorePopup");
			Assert.Equal("+20", label.text);
			Assert.Equal("20", View.currentScoreText.text);
			Assert.Contains("sound: PositiveItem", Run("send PropsManager IncreseScoreByColletingPositiveAssiting RedHearts"));
			Assert.Equal("30", View.currentScoreText.text);
			Manager.isPossed = true;
			Run("send PropsManager IncreseScore LoavesBread ScorePopup");
			Assert.Equal("+8", label.text);
			Assert.Equal("38", View.currentScoreText.text);
			Assert.Equal(38, PlayerPrefs.GetInt("0"));

			// After the reset, one Cross gives a lower total, so both the stored best and the high
			// score text stay at 38.
			View.OnGameOverResetCurrentScore();
			Run("send PropsManager IncreseScoreByColletingPositiveAssiting Cross");
			Assert.Equal(38, PlayerPrefs.GetInt("0"));
			Assert.Equal("38", View.highScoreText.text);
		}

		/// <summary>
		/// Single throws unless exactly one direct child of gameplay has the name.
		/// </summary>
		static GameObject GameObjectNamed(string name) => Children(Manager.gameplay).Single(child => child.gameObject.name == name).gameObject;

		[Fact]
		public void DeathRestartsFromTheCheckpointOnce()
		{
			Play();
			// Six seconds of progress pass the 0.5 checkpoint; the score and energy change so that
			// the game over reset can be seen.
			Run("axis Horizontaljoystick 1", "wait 6", "axis Horizontaljoystick 0", "send PropsManager IncreseScoreByColletingPositiveAssiting Cross", "send PropsManager OnTriggerWithProps Mirrors");
			// An extra weapon child shows that game over empties the weapon container as well.
			new GameObject("Spear").transform.parent = Manager.weponContiner;
			Run("send GameManager GameOver");
			Assert.False(Manager.gameplay.activeSelf);
			Assert.Equal(0, Manager.platefromPerant.childCount + Manager.weponContiner.childCount + Manager.mainplayer.transform.childCount);
			Assert.Equal("0", View.currentScoreText.text);
			Assert.Equal(1f, View.energyBarImage.fillAmount);
			// Game over sends the slider back to the checkpoint, 0.5, not to 0.
			Assert.Equal(0.5f, View.completionSlider.value);
			Assert.Equal(0f, Manager.upperBig.GetComponent<BackgroundMovement>().timeReplaceMent);

			Run("send GameManager OnGameRestart");
			Assert.True(Manager.gameplay.activeSelf);
			Assert.Equal(1, Manager.platefromPerant.childCount);
			Assert.Equal(2, Manager.mainplayer.transform.childCount);
			// The checkpoint serves one death only: the next game over returns the slider to 0.
			Run("axis Horizontaljoystick 1", "wait 1", "axis Horizontaljoystick 0", "send GameManager GameOver");
			Assert.Equal(0f, View.completionSlider.value);

			// After a fresh launch, 10.5 seconds fill the stage and bring the demon; a game over
			// then keeps the slider at 1 and removes the demon.
			Launch();
			Play();
			Run("axis Horizontaljoystick 1", "wait 10.5", "axis Horizontaljoystick 0");
			Assert.Equal(1, Demons);
			Run("send GameManager GameOver");
			Assert.Equal(1f, View.completionSlider.value);
			Assert.Equal(0, Demons);
		}

		[Fact]
		public void FourthRestartRunsThePossession()
		{
			Play();
			// One game over plus three restart-and-die rounds still leave isPossed false; the
			// fourth restart starts the possession.
			Run("send GameManager GameOver");
			for (int restart = 1; restart < 4; restart++)
				Run("send GameManager OnGameRestart", "send GameManager GameOver");
			Assert.False(Manager.isPossed);
			Run("send GameManager OnGameRestart");
			// During possession the energy is empty, the joystick and pause button are hidden and
			// one demon is present.
			Assert.True(Manager.isPossed && Manager.isPosseing);
			Assert.Equal(0f, View.energyBarImage.fillAmount);
			Assert.False(Manager.MoblieJoyStickRef.activeSelf || View.pauseButton.activeSelf);
			Assert.Equal(1, Demons);

			// About seven seconds end it: the player's children and the demon are gone, the
			// assistant's AssitingSubClass is enabled and the controls are back.
			Run("wait 7.1");
			Assert.False(Manager.isPosseing);
			Assert.True(Manager.isPossed);
			Assert.Equal(0, Manager.mainplayer.transform.childCount + Demons);
			Assert.True(Manager.AssitantGameobject.transform.GetChild(0).GetComponent<AssitingSubClass>().enabled);
			Assert.True(Manager.MoblieJoyStickRef.activeSelf && View.pauseButton.activeSelf);
			Run("wait 2");
			// Two more seconds bring the assistant to x = -4.
			Assert.Equal(-4f, Manager.AssitantGameobject.transform.GetChild(0).position.x);
		}

		[Fact]
		public void EmptiedEnergyStartsThePossessionOnce()
		{
			Play();
			// Two Mirrors take the energy from 1 to 0 in halves, which starts the possession and
			// hides the joystick.
			Run("send PropsManager OnTriggerWithProps Mirrors", "send PropsManager OnTriggerWithProps Mirrors");
			Assert.True(Manager.isPossed);
			Assert.False(Manager.MoblieJoyStickRef.activeSelf);
			Run("send PropsManager OnTriggerWithProps GoldCoins");
			// A later pickup adds no second demon.
			Assert.Equal(1, Demons);
		}

		[Fact]
		public void PauseFreezesTheStageAndRestartBeginsAgain()
		{
			Play();
			// Pausing after a second of progress stops the slider while more game time passes.
			Run("axis Horizontaljoystick 1", "wait 1", "click Pause");
			float paused = View.completionSlider.value;
			Run("wait 1");
			Assert.True(Manager.isPause);
			Assert.Equal(paused, View.completionSlider.value);
			Run("click Resume", "wait 1");
			Assert.False(Manager.isPause);
			// After resuming, one second adds more than 0.05 again.
			Assert.True(View.completionSlider.value > paused + 0.05f);

			// Restarting from the pause menu restores time scale 1 and the stage's start: slider
			// 0, score 0, one platform, two player children and one assistant.
			Run("axis Horizontaljoystick 0", "send PropsManager IncreseScoreByColletingPositiveAssiting Cross", "click Pause", "click Restart");
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(0f, View.completionSlider.value);
			Assert.Equal("0", View.currentScoreText.text);
			Assert.True(Manager.gameplay.activeSelf);
			Assert.Equal(1, Manager.platefromPerant.childCount);
			Assert.Equal(2, Manager.mainplayer.transform.childCount);
			Assert.Equal(1, Manager.AssitantGameobject.transform.childCount);
		}

		[Fact]
		public void DemondieRewardsByRestartsAndUnlocksOnlyFromTheCurrentStage()
		{
			Play();
			GameManager first = Manager;
			// Killing the demon with no restarts gives 500 and Great Job after two seconds.
			Run("send GameManager Demondie", "wait 2.1");
			Assert.Equal("500", View.currentScoreText.text);
			Assert.Equal("Great Job", View.SocreAffermativeText.GetComponent<Text>().text);
			// Sixteen more seconds play the prayer, report level 1 with Play's default choices,
			// unlock under key "L" and reload the scene, so a new GameManager runs and the main
			// menu shows.
			string printed = Run("wait 16");
			Assert.Contains("sound: OurFather", printed);
			Assert.Contains("analytics: LevelComplete level=1, score=500, player=Priest, assisting=Angel", printed);
			Assert.Equal(1, PlayerPrefs.GetInt("L"));
			Assert.NotSame(first, Manager);
			Assert.True(Shown(ViewMainMenu.instance));
			Assert.False(Manager.gameplay.activeSelf);

			// Two restarts give 100 and Good Job, three give 0 and no text; finishing stage 0
			// again leaves "L" at 1, since the unlock follows the current stage.
			foreach (var (restarts, score, message) in new[] { (2, "100", "Good Job"), (3, "0", null) })
			{
				Launch();
				Play();
				GameManager.restartCounter = restarts;
				Run("send GameManager Demondie", "wait 2.1");
				Assert.Equal(score, View.currentScoreText.text);
				Assert.Equal(message, View.SocreAffermativeText.GetComponent<Text>().text);
				Run("wait 10");
				Assert.Equal(1, PlayerPrefs.GetInt("L"));
			}
		}

		[Fact]
		public void QuitClearsTheTutorialFlag()
		{
			Play();
			Assert.Equal(1, PlayerPrefs.GetInt("isFirstTimeGameplay"));
			// The quit command returns false and clears the flag that Play set to 1.
			Assert.False(Program.Run("quit"));
			Assert.Equal(0, PlayerPrefs.GetInt("isFirstTimeGameplay"));
		}
	}
}
