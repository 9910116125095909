// Scene 0 as the Unity editor's scene holds it, built in code: every object and field the game's
// scripts read, and the buttons wired as the editor wires them. Art is blank placeholders; sounds
// are silent clips of set lengths.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Games.Expulsar.Player
{
	/// <summary>
	/// Build runs inside Engine.Load while Wake is held back, so no Awake runs until the whole
	/// scene exists. Afterwards Start runs for every active, enabled behaviour, and objects under
	/// inactive roots wait until they are activated.
	/// </summary>
	public static class Scene
	{
		/// <summary>
		/// These arrays name the prefabs and also the choice buttons. A button's position is the
		/// index the menu stores in GLOBALS, so tapping "Nun" sets characterNumber to 1 and
		/// PlayerClass then picks characters[1].
		/// </summary>
		static readonly string[] characterNames = { "Priest", "Nun" };
		static readonly string[] assistantNames = { "Angel", "Dove" };
		static readonly string[] prayerNames = { "OurFather", "HailMary" };

		/// <summary>Loads scene 0, as a launch does.</summary>
		public static void Launch()
		{
			// The guard keeps a second Launch from adding Build again. LoadLevel(0) relies on
			// Build being entry 0.
			if (Engine.scenes.Count == 0)
				Engine.scenes.Add(Build);
			// LoadLevel only records the index; the frame that Step runs loads the scene at its
			// end.
			Application.LoadLevel(0);
			Engine.Step(0f);
		}

		static void Build()
		{
			// Templates kept under this inactive root get no Awake, Start or Update. Their
			// Instantiate copies come out active, because the inactive flag belongs to Prefabs
			// itself and not to the templates.
			Transform prefabs = Inactive(Make("Prefabs", null)).transform;

			var sounds = Add<SoundManager>("Sounds", null);
			Transform box = sounds.transform;
			// Each Sound call makes a silent clip of the given length in seconds, so the
			// storyboard audio lasts 54 s.
			sounds.StorybordAudio = Sound(box, "StoryAudio", 54f);
			sounds.WelcometoExpulsar = Sound(box, "WelcomeToExpulsar", 3f);
			sounds.GameplayTutorial = Enumerable.Range(0, 5).Select(i => Sound(box, "Tutorial" + i, 2f)).ToArray();
			// The order here sets PlayVoiceGuide's indices: 0 character, 1 assisting, 2 weapon, 3
			// prayer, 4 level.
			sounds.MenuNavigationSound = new[] { "CharacterVoice", "AssistingVoice", "WeaponVoice", "PrayerVoice", "LevelVoice" }.Select(name => Sound(box, name, 2f)).ToArray();
			sounds.LevelStartSound = Sound(box, "LevelStart", 1f);
			sounds.chruchBall = Sound(box, "ChurchBell", 10f);
			sounds.savePointSound = Sound(box, "SavePoint", 1f);
			sounds.buttonClickSound = Sound(box, "ButtonClick", 0.2f);
			sounds.positiveObjSound = Sound(box, "PositiveItem", 0.5f);
			sounds.nagetiveObjSound = Sound(box, "NegativeItem", 0.5f);
			sounds.prayers = prayerNames.Select(name => Sound(box, name, 5f)).ToArray();

			var manager = Add<GameManager>("GameManager", null);
			manager.StageCompletionIncrement = 0.01f;
			manager.demonPosition = new Vector3(6f, -1f, 0f);
			// Builds two levels, each with four platform templates named by level and then
			// platform, such as "Platform03".
			for (int number = 0; number < 2; number++)
			{
				var level = new level();
				level.levelData.stageSpeed = 0.1f;
				for (int platform = 0; platform < 4; platform++)
					level.levelData.levelWisePlateFrom.Add(Make("Platform" + number + platform, prefabs));
				level.levelData.BackGroundTexture = new Texture2D { name = "Background" + number };
				level.levelData.demonSprite = new Sprite { name = "DemonFace" + number };
				level.levelData.particleSystem = Make("Particles" + number, prefabs);
				// The demon template gets DemondClass, an Animator and a BoxCollider2D. Its child
				// 0 is Body, whose child 1, Halo, carries an Image made fully transparent with
				// alpha 0.
				level.levelData.demon = Make("Demon" + number, prefabs, typeof(DemondClass), typeof(Animator), typeof(BoxCollider2D));
				Transform body = Make("Body", level.levelData.demon.transform).transform;
				Make("Shadow", body);
				Add<Image>("Halo", body).color = new Color(1f, 1f, 1f, 0f);
				manager.Levels.Add(level);
			}

			// Gameplay starts inactive, so the Player's and Assistant's Start, and with it their
			// selection, runs only once something activates it, after the menus have stored their
			// choices.
			GameObject gameplay = manager.gameplay = Inactive(Make("Gameplay", null));
			var player = Add<PlayerClass>("Player", gameplay.transform);
			player.characters = characterNames.Select(name => Make(name, prefabs)).ToArray();
			foreach (GameObject character in player.characters)
			{
				// Body and Soul become children 0 and 1 of each character; PlayerSelection copies
				// them at these positions.
				Make("Body", character.transform).transform.position = new Vector3(-3f, -1f, 0f);
				Make("Soul", character.transform).transform.position = new Vector3(-3f, -1f, 0f);
			}
			manager.mainplayer = player.gameObject;
			var assistant = Add<AssitingClass>("Assistant", gameplay.transform);
			assistant.assistants = assistantNames.Select(name => Make(name, prefabs, typeof(AssitingSubClass))).ToArray();
			foreach (GameObject helper in assistant.assistants)
				helper.GetComponent<AssitingSubClass>().enabled = false;
			manager.AssitantGameobject = assistant.gameObject;
			manager.platefromPerant = Make("Platforms", gameplay.transform).transform;
			manager.weponContiner = Make("Weapons", gameplay.transform).transform;
			manager.upperBig = Make("UpperBig", gameplay.transform, typeof(Renderer), typeof(BackgroundMovement));
			// BackgroundMovement sets its texture offset on this shared material, so UpperBig
			// needs both the Renderer and a material.
			manager.upperBig.GetComponent<Renderer>().sharedMaterial = new Material();
			manager.prosGameObject = Make("Props", gameplay.transform);
			Add<Text>("Label", Make("ScorePopup", gameplay.transform, typeof(Canvas)).transform);

			manager.TutorialCanvas = Inactive(Make("Tutorial", null));
			manager.ArrowTransform = (RectTransform)Make("Arrow", manager.TutorialCanvas.transform, typeof(RectTransform)).transform;
			manager.NagativeContiner = Inactive(Make("NegativeItems", manager.TutorialCanvas.transform));
			manager.PositiveContiner = Inactive(Make("PositiveItems", manager.TutorialCanvas.transform));

			var props = Add<PropsManager>("PropsManager", null);
			props.mirrorsScore = 20;
			props.loavesBreadScore = 10;
			props.goldScore = 5;
			Add<UnityAnalyticsManager>("Analytics", null);

			var menu = View<ViewMainMenu>("MainMenu");
			// MainMenu is the only view whose Canvas starts enabled; View hides every other view.
			menu.GetComponent<Canvas>().enabled = true;
			menu.mainmenuParticleSystem = Make("MenuParticles", null);
			MakeButton("Play", menu.transform, menu.OnPlayButtonTapped);
			MakeButton("Options", menu.transform, menu.OnOptionButtonTapped);
			MakeButton("PlayPrayer", menu.transform, menu.OnPlayPayerTapped);
			MakeButton("Help", menu.transform, menu.OnHelpTapped);
			menu.StorybordPanel = Inactive(Make("Storyboard", menu.transform));
			MakeButton("Skip", menu.StorybordPanel.transform, menu.OnSkipButtonTapped);
			menu.Storybord1 = Inactive(Make("Board1", menu.StorybordPanel.transform));
			// Board1 holds six storyboard images and Board2 five, each inactive and with its own
			// Animator.
			menu.Storybord1Images = Enumerable.Range(0, 6).Select(i => Inactive(Make("Image" + i, menu.Storybord1.transform, typeof(Animator)))).ToArray();
			menu.Storybord2 = Inactive(Make("Board2", menu.StorybordPanel.transform));
			menu.Storybord2Images = Enumerable.Range(0, 5).Select(i => Inactive(Make("Image" + i, menu.Storybord2.transform, typeof(Animator)))).ToArray();

			var option = View<ViewOption>("Options");
			option.soundsContiner = sounds.gameObject;
			option.checkBox = Add<Toggle>("Sound", option.transform);
			// The Toggle starts on, and OnToggle runs on each change of isOn, whether it comes
			// from a click or from code.
			option.checkBox.onValueChanged.AddListener(isOn => option.OnToggle());
			MakeButton("Back", option.transform, option.OnBackTapped);

			var characters = View<ViewCharacterMenu>("CharacterMenu");
			Choices(characters, characters.OnCharacterTapped, characterNames);
			MakeButton("Play", characters.transform, characters.OnPlayButtonTapped);
			MakeButton("Back", characters.transform, characters.OnBackTapped);

			var assistants = View<ViewAssitingMenu>("AssistingMenu");
			Choices(assistants, assistants.OnAssitingTapped, assistantNames);
			MakeButton("Play", assistants.transform, assistants.OnPlayButtonTapped);
			MakeButton("Back", assistants.transform, assistants.OnBackTapped);

			var weapons = View<ViewWeaponMenu>("WeaponMenu");
			MakeButton("Play", weapons.transform, weapons.OnPlayButtonTapped);
			MakeButton("Back", weapons.transform, weapons.OnBackTapped);

			var prayers = View<ViewChoosePayerMenu>("PrayerMenu");
			Choices(prayers, prayers.OnPayerTapped, prayerNames);
			MakeButton("Play", prayers.transform, prayers.OnPlayButtonTapped);
			MakeButton("Back", prayers.transform, prayers.OnBackTapped);

			var levels = View<ViewLevelSelection>("LevelSelection");
			levels.scrollContent = (RectTransform)Make("Content", levels.transform, typeof(RectTransform)).transform;
			// One button per level. Select gives each lambda its own i, so clicking "Level1" calls
			// LoadLevelAsNumber(1).
			levels.levelButton = Enumerable.Range(0, manager.Levels.Count).Select(i => MakeButton("Level" + i, levels.scrollContent, () => manager.LoadLevelAsNumber(i))).ToArray();
			MakeButton("Play", levels.transform, levels.OnPlayButtonTapped);
			MakeButton("Back", levels.transform, levels.OnBackTapped);

			var playPrayer = View<ViewPlayPayer>("PlayPrayer");
			Choices(playPrayer, playPrayer.OnPayerTapped, prayerNames);
			MakeButton("Back", playPrayer.transform, playPrayer.OnBackTapped);

			var help = View<ViewHelp>("Help");
			MakeButton("Back", help.transform, help.OnBackTapped);

			var view = View<ViewGamePlay>("GameplayView");
			view.completionSlider = Add<Slider>("StageSlider", view.transform);
			view.energyBarImage = Add<Image>("EnergyBar", view.transform);
			view.demonImage = Add<Image>("DemonImage", view.transform);
			view.highScoreText = Add<Text>("HighScore", view.transform);
			view.currentScoreText = Add<Text>("Score", view.transform);
			// The score text starts as "0", so it holds a number before the first points are
			// scored.
			view.currentScoreText.text = "0";
			view.SocreAffermativeText = Inactive(Make("ScoreMessage", view.transform, typeof(Text)));
			view.PointInAHevanText = Inactive(Make("PointsInHeaven", view.transform, typeof(Text)));
			manager.MoblieJoyStickRef = Make("MobileJoystick", view.transform);
			manager.Joystick = Make("Joystick", manager.MoblieJoyStickRef.transform, typeof(RectTransform));
			GameObject pausePanel = Inactive(Make("PausePanel", view.transform));
			// Listeners run in the order they were added: Pause first, then the pause panel is
			// shown.
			view.pauseButton = MakeButton("Pause", view.transform, manager.Pause, () => pausePanel.SetActive(true)).gameObject;
			MakeButton("Resume", pausePanel.transform, manager.Resume, () => pausePanel.SetActive(false));
			// Restart runs Resume, then pauseRestart, then hides the panel, in that order.
			MakeButton("Restart", pausePanel.transform, manager.Resume, manager.pauseRestart, () => pausePanel.SetActive(false));
		}

		/// <summary>
		/// The GameObject constructor first makes the object a root, and setting parent then moves
		/// it under the given parent; a null parent keeps it a root.
		/// </summary>
		static GameObject Make(string name, Transform parent, params Type[] components)
		{
			var made = new GameObject(name, components);
			made.transform.parent = parent;
			return made;
		}

		static T Add<T>(string name, Transform parent) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

		static GameObject Inactive(GameObject made)
		{
			made.SetActive(false);
			return made;
		}

		/// <summary>
		/// The clip has 1000 samples a second, so its length in samples is seconds × 1000 cut to an
		/// integer: 0.2 s gives 200 samples and a 0.2 s clip.
		/// </summary>
		static AudioSource Sound(Transform box, string name, float seconds)
		{
			var source = Add<AudioSource>(name, box);
			source.clip = AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
			return source;
		}

		static T View<T>(string name) where T : UIView
		{
			var view = Add<T>(name, null);
			// The object stays active so that the view's Start runs at load; only the Canvas is
			// disabled.
			view.gameObject.AddComponent<Canvas>().enabled = false;
			return view;
		}

		static Button MakeButton(string name, Transform parent, params Action[] onClick)
		{
			var button = Add<Button>(name, parent);
			foreach (Action call in onClick)
				button.onClick.AddListener(call);
			return button;
		}

		/// <summary>
		/// Each button passes its index in names, so "HailMary" chooses 1. The foreach variable is
		/// fresh on every pass, so each lambda keeps its own number.
		/// </summary>
		static void Choices(UIView view, Action<int> choose, string[] names)
		{
			foreach (int number in Enumerable.Range(0, names.Length))
				MakeButton(names[number], view.transform, () => choose(number));
		}
	}
}
