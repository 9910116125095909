/*
 * Checks the menus of a freshly launched game through the same text commands: the first-launch
 * storyboard and its skip, the main menu buttons and Back, the sound option kept in PlayerPrefs,
 * the voice played on each step of the menu path, and picking a locked or unlocked stage. Each
 * test starts from the launch the base class makes, before any click, so the storyboard is running
 * until a test skips it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Games.Expulsar.Tests
{
	public class MenuTests : Launched
	{
		[Fact]
		public void FirstLaunchPlaysTheStoryboardOnce()
		{
			ViewMainMenu menu = ViewMainMenu.instance;
			// Within 0.2 seconds the story audio starts, showing only the first image of the first
			// storyboard.
			Assert.Contains("sound: StoryAudio", Run("wait 0.2"));
			Assert.True(menu.StorybordPanel.activeSelf && menu.Storybord1.activeSelf && menu.Storybord1Images[0].activeSelf);
			Assert.False(menu.Storybord1Images[1].activeSelf);
			// Three seconds later the first image's animator is off and the second image shows.
			Run("wait 3");
			Assert.False(menu.Storybord1Images[0].GetComponent<Animator>().enabled);
			Assert.True(menu.Storybord1Images[1].activeSelf);
			// Fifty-one more seconds reach the last image of the second storyboard, close the
			// panel, stop the audio and print only the welcome sound.
			string end = Run("wait 51");
			Assert.True(menu.Storybord2Images[4].activeSelf);
			Assert.False(menu.StorybordPanel.activeSelf);
			Assert.False(SoundManager.Instance.StorybordAudio.isPlaying);
			Assert.Equal(new[] { "sound: WelcomeToExpulsar" }, Lines(end));

			// The storyboard flag survives the relaunch in PlayerPrefs, so no story shows and no
			// sound plays.
			Launch();
			Assert.DoesNotContain("sound:", Run("wait 1"));
			Assert.False(ViewMainMenu.instance.StorybordPanel.activeSelf);
		}

		[Fact]
		public void SkipStopsTheStory()
		{
			ViewMainMenu menu = ViewMainMenu.instance;
			Run("wait 1");
			// Skipping after a second stops the story for good: sixty more seconds show no further
			// image and print only the welcome sound.
			string printed = Run("click Skip", "wait 60");
			Assert.False(SoundManager.Instance.StorybordAudio.isPlaying);
			Assert.False(menu.StorybordPanel.activeSelf);
			Assert.False(menu.Storybord1Images[1].activeSelf);
			Assert.Equal(new[] { "sound: WelcomeToExpulsar" }, Lines(printed));
		}

		[Fact]
		public void MainMenuButtonsShowTheirViews()
		{
			Run("click Skip");
			ViewMainMenu menu = ViewMainMenu.instance;
			foreach (var (button, view) in new (string, UIView)[] { ("Play", ViewCharacterMenu.instance), ("Options", ViewOption.instance), ("PlayPrayer", ViewPlayPayer.instance), ("Help", ViewHelp.instance) })
			{
				// Each main menu button clicks, shows its view and hides the menu, its particles
				// and the welcome sound; Back shows the menu and particles again.
				Assert.Contains("sound: ButtonClick", Run("click MainMenu/" + button));
				Assert.True(Shown(view));
				Assert.False(Shown(menu) || menu.mainmenuParticleSystem.activeSelf || SoundManager.Instance.WelcometoExpulsar.isPlaying);
				Run("click Back");
				Assert.True(Shown(menu) && menu.mainmenuParticleSystem.activeSelf);
				Assert.False(Shown(view));
			}
		}

		[Fact]
		public void SoundOptionMutesEverySoundAndIsKept()
		{
			AudioSource[] Sounds() => SoundManager.Instance.transform.Cast<Transform>().Select(item => item.GetComponent<AudioSource>()).ToArray();
			// Toggling Sound mutes every AudioSource under the SoundManager.
			Run("click Skip", "click Options", "click Sound");
			Assert.All(Sounds(), sound => Assert.True(sound.mute));

			// A relaunch restores the mute from PlayerPrefs with the check box off, and opening
			// Options prints no sound; toggling again unmutes and stores 0 under "sound".
			Launch();
			Assert.All(Sounds(), sound => Assert.True(sound.mute));
			Assert.False(ViewOption.instance.checkBox.isOn);
			Assert.DoesNotContain("sound:", Run("click Options"));
			Run("click Sound");
			Assert.All(Sounds(), sound => Assert.False(sound.mute));
			Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		}

		[Fact]
		public void MenuPathLeadsToTheLevelSelectionAndBack()
		{
			var path = new (UIView view, string voice)[] { (ViewCharacterMenu.instance, "CharacterVoice"), (ViewAssitingMenu.instance, "AssistingVoice"), (ViewWeaponMenu.instance, "WeaponVoice"), (ViewChoosePayerMenu.instance, "PrayerVoice"), (ViewLevelSelection.instance, "LevelVoice") };
			Run("click Skip");
			foreach (var (view, voice) in path)
			{
				// Each voice is delayed: nothing within 0.5 seconds of the click, then it plays
				// within the next 0.6.
				Assert.DoesNotContain("Voice", Run("click Play", "wait 0.5"));
				Assert.True(Shown(view));
				Assert.Contains("sound: " + voice, Run("wait 0.6"));
			}
			// Going back from the level selection resets the scroll x to 0 and keeps y at 20.
			ViewLevelSelection.instance.scrollContent.anchoredPosition = new Vector2(300f, 20f);
			foreach (var (view, voice) in path.Reverse())
			{
				Run("click Back");
				Assert.False(Shown(view));
			}
			Assert.True(Shown(ViewMainMenu.instance));
			Assert.Equal(new Vector2(0f, 20f), ViewLevelSelection.instance.scrollContent.anchoredPosition);

			// Once the first-gameplay flag is set, no voice plays within 1.1 seconds of Play.
			PlayerPrefs.SetInt("isFirstTimeGameplay", 1);
			Assert.DoesNotContain("Voice", Run("click Play", "wait 1.1"));
		}

		[Fact]
		public void ChoosingALevelLoadsItOnceUnlocked()
		{
			// A stored best of 120 shows as stage 0's high score; Level1 is still locked, so its
			// click is refused and no level loads.
			PlayerPrefs.SetInt("0", 120);
			Run("click Skip", "click Play", "click Play", "click Play", "click Play", "click Play");
			Assert.Contains("no shown, interactable button or toggle: Level1", Run("click Level1"));
			Assert.Null(Manager.currentLevel);

			// Stage 0 brings its background texture, first platform, demon sprite and particles.
			Run("click Level0");
			levelData data = Manager.Levels[0].levelData;
			Assert.Same(data.BackGroundTexture, Manager.upperBig.GetComponent<Renderer>().sharedMaterial.textures["_MainTex"]);
			Assert.Equal("Platform00(Clone)", Manager.platefromPerant.GetChild(0).gameObject.name);
			Assert.Same(data.demonSprite, View.demonImage.sprite);
			Assert.Equal("120", View.highScoreText.text);
			Assert.Contains(Children(Manager.gameplay), child => child.gameObject.name == "Particles0(Clone)");

			// Setting "L" to 1 unlocks Level1, and choosing it sets the stage number in GLOBALS.
			PlayerPrefs.SetInt("L", 1);
			Launch();
			Run("click Play", "click Play", "click Play", "click Play", "click Play", "click Level1");
			Assert.Same(Manager.Levels[1], Manager.currentLevel);
			Assert.Equal(1, GLOBALS.Instance.stageNumber);
		}
	}
}
