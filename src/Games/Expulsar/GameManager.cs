/*
 * Runs one stage of play: LoadLevelAsNumber picks a level, sets its background and particles and
 * spawns the first platform, and StartGame shows the gameplay root and runs the tutorial once.
 * While the horizontal joystick is pushed, Update keeps StageCompletionSlider running; when the
 * slider reaches 1 the demon is spawned. GameOver and pauseRestart destroy every spawned platform,
 * weapon and player part, and OnGameRestart respawns them, switching to a scripted possession
 * sequence on the fourth restart. Demondie awards the score, plays the ending, unlocks the next
 * stage and reloads scene 0. The static instance and restartCounter plus the flags isRichTodemond,
 * ishalfCompleted and isPossed carry state between these calls.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using System.Collections.Generic;
using UnityEngine.UI;

//***********************************************************************
//***  This script handel all the manageing of game string like        **
//***  intantiation of prefab and deleting of prefabs and manage the   **
//***  PlayerPrefs st game restart and stage completion Handler        **
//***  this class is supper class of any main element of the game      **
//***********************************************************************
namespace Games.Expulsar
{
	/// <summary>
	/// Game manager.
	/// </summary>
    public class GameManager : MonoBehaviour
    {
	
		/// <summary>
		/// Assigned in Awake, so the most recently awakened manager wins; PropsManager reads
		/// GameManager.instance.isPossed through it.
		/// </summary>
		public static GameManager instance;

		/// <summary>
		/// Indexed directly by stage number in LoadLevelAsNumber, so a number outside 0..Count-1
		/// throws.
		/// </summary>
		public List<level> Levels = new List<level>();
		public level currentLevel;
		public GameObject gameplay;
		public GameObject mainplayer;
		public GameObject Joystick;
		/// <summary>
		/// Shared by every generateRandomNumber call. It starts at 0, so the first draw after
		/// launch can never be 0 unless 0 is the only value.
		/// </summary>
		private static int lastRandomNumber;
		/// <summary>
		/// Holds only the most recently spawned platform; each spawn overwrites it, and clean-up
		/// goes through platefromPerant instead.
		/// </summary>
		private GameObject plateformClone;
		public Vector3 demonPosition;
		/// <summary>
		/// Set by DemondInstitate, DemondInstitateForPossesPlayer and StoringPointsInHevan, and
		/// destroyed by GameOver, pauseRestart and Reset.
		/// </summary>
		private GameObject demondClone;
		public Transform platefromPerant;
		public Transform weponContiner;

		public GameObject upperBig;
		public GameObject prosGameObject;
		public GameObject TutorialCanvas;
		public RectTransform ArrowTransform;
		public GameObject NagativeContiner;
		public GameObject PositiveContiner;
		private GameObject particleClone;

		public GameObject AssitantGameobject;
		public GameObject MoblieJoyStickRef;

		/// <summary>
		/// Keeps Update from starting StageCompletionSlider again while one run is already active.
		/// </summary>
		private bool isCompletionCoroutineOn;

		/// <summary>
		/// Set once the slider reaches 1; while true, Update no longer starts or stops the slider
		/// coroutine.
		/// </summary>
		public bool isRichTodemond;
		private bool ishalfCompleted;
		/// <summary>
		/// Private and never set back to false in this class, so only the first game over after
		/// passing the half mark keeps saved progress.
		/// </summary>
		private bool isOneTime;

		public bool isPosseing;
		/// <summary>
		/// Stays true from the possession sequence until pauseRestart clears it; PropsManager
		/// lowers item scores while it is true.
		/// </summary>
		public bool isPossed;

		public bool isPause;
		/// <summary>
		/// Added to the slider on every tick; with 0.05 per tick and a stageSpeed of 0.1 s, an
		/// empty slider fills in 20 ticks, about 2 s of held joystick.
		/// </summary>
		public float StageCompletionIncrement;
		/// <summary>
		/// Counts game overs. Demondie awards a bonus of 500, 250 or 100 for counts 0, 1 or 2, and
		/// OnGameRestart clears it when it reaches 4.
		/// </summary>
		public static int restartCounter;

		/// <summary>
		/// Awake this instance.
		/// </summary>
		private void Awake()
		{
			instance = this;
			restartCounter = 0; 
			QualitySettings.vSyncCount = 1;
			Application.targetFrameRate = 200;
		}
		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start()
		{
			// The flag is written as soon as the story starts, so leaving during the story still
			// marks it as seen.
			if( PlayerPrefs.GetInt ("isStory") == 0 )
			{
				StartCoroutine ("StorybordCoroutine");
				PlayerPrefs.SetInt ("isStory" ,1);
			}
		}
		public void StopStoryBordCoroutine()
		{
			// Stopping by name works only because StorybordCoroutine is started with the same
			// string.
			StopCoroutine ("StorybordCoroutine");
		}
		/// <summary>
		/// Storybord the coroutine.
		/// </summary>
		/// <returns>The coroutine.</returns>
		IEnumerator StorybordCoroutine ()
		{
			// Adds up to about 53.6 s of scaled time. Each image is shown, then after 3 s its
			// Animator is disabled so the image stays on its current frame instead of being
			// hidden.
			yield return new WaitForSeconds (0.1f);

			SoundManager.Instance.StorybordAudio.Play ();
			ViewMainMenu.instance.StorybordPanel.SetActive (true);
			ViewMainMenu.instance.Storybord1.SetActive (true);
			ViewMainMenu.instance.Storybord1Images [0].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord1Images [0].GetComponent<Animator> ().enabled = false;


			ViewMainMenu.instance.Storybord1Images [1].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord1Images [1].GetComponent<Animator> ().enabled = false;
			yield return new WaitForSeconds (1.5f);

			ViewMainMenu.instance.Storybord1Images [2].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord1Images [2].GetComponent<Animator> ().enabled = false;
			yield return new WaitForSeconds (1.5f);

			ViewMainMenu.instance.Storybord1Images [3].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord1Images [3].GetComponent<Animator> ().enabled = false;
			yield return new WaitForSeconds (1f);

			ViewMainMenu.instance.Storybord1Images [4].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord1Images [4].GetComponent<Animator> ().enabled = false;

			ViewMainMenu.instance.Storybord1Images [5].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord1Images [5].GetComponent<Animator> ().enabled = false;

			yield return new WaitForSeconds (4f);
			ViewMainMenu.instance.Storybord1.SetActive (false);

			ViewMainMenu.instance.Storybord2.SetActive (true);
			ViewMainMenu.instance.Storybord2Images [0].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord2Images [0].GetComponent<Animator> ().enabled = false;
			yield return new WaitForSeconds (1.5f);


			ViewMainMenu.instance.Storybord2Images [1].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord2Images [1].GetComponent<Animator> ().enabled = false;

			ViewMainMenu.instance.Storybord2Images [2].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord2Images [2].GetComponent<Animator> ().enabled = false;

			ViewMainMenu.instance.Storybord2Images [3].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord2Images [3].GetComponent<Animator> ().enabled = false;
			yield return new WaitForSeconds (3f);

			ViewMainMenu.instance.Storybord2Images [4].SetActive (true);
			yield return new WaitForSeconds (3f);
			ViewMainMenu.instance.Storybord2Images [4].GetComponent<Animator> ().enabled = false;
			yield return new WaitForSeconds (8f);
			ViewMainMenu.instance.Storybord2.SetActive (false);
			ViewMainMenu.instance.StorybordPanel.SetActive (false);

			SoundManager.Instance.StorybordAudio.Stop ();
			// The game-start sound plays only while the "isFromSkip" preference is 0.
			if (PlayerPrefs.GetInt ("isFromSkip") == 0) {
				SoundManager.Instance.StorybordAudio.Stop ();
				SoundManager.Instance.GameStartingSound ();
			}
		}
		/// <summary>
		/// Starts the game.
		/// </summary>

		public void StartGame()
		{

			gameplay.SetActive (true);
			Debug.Log("StageNumber= "+ GLOBALS.Instance.stageNumber.ToString ());
			// Forces a full garbage collection each time play begins.
			System.GC.Collect ();
			// The tutorial runs only on the first play of stage 0; OnApplicationQuit sets the flag
			// back to 0, so it comes back after the app quits.
			if (PlayerPrefs.GetInt ("isFirstTimeGameplay") == 0 && GLOBALS.Instance.stageNumber == 0) {

				PlayerPrefs.SetInt ("isFirstTimeGameplay", 1);
				StartCoroutine (TutorialCoroutine ());
			}
		}
		/// <summary>
		/// Tutorial enam.
		/// </summary>
		IEnumerator TutorialCoroutine()
		{


			// Each step waits for the length of its own clip before moving on, so GameplayTutorial
			// needs at least five sources with clips.
			TutorialCanvas.SetActive (true);
			SoundManager.Instance.GameplayTutorial [0].Play ();
			yield return new WaitForSeconds (SoundManager.Instance.GameplayTutorial [0].clip.length);
			ArrowTransform.anchoredPosition= new Vector2 (355f,-36f);

			SoundManager.Instance.GameplayTutorial [1].Play ();
			yield return new WaitForSeconds (SoundManager.Instance.GameplayTutorial [1].clip.length);
			ArrowTransform.anchoredPosition= new Vector2 (0f,105);

			NagativeContiner.SetActive (true);
			SoundManager.Instance.GameplayTutorial [2].Play ();
			yield return new WaitForSeconds (SoundManager.Instance.GameplayTutorial [2].clip.length);


			NagativeContiner.SetActive (false);
			PositiveContiner.SetActive (true);
			SoundManager.Instance.GameplayTutorial [3].Play ();
			yield return new WaitForSeconds (SoundManager.Instance.GameplayTutorial [3].clip.length);
			PositiveContiner.SetActive (false);


			// Turns the arrow 90 degrees about the z axis before its last placement.
			ArrowTransform.localRotation = Quaternion.Euler (0f, 0f, 90f);
			ArrowTransform.anchoredPosition= new Vector2 (180f,130);
			SoundManager.Instance.GameplayTutorial [4].Play ();
			yield return new WaitForSeconds (SoundManager.Instance.GameplayTutorial [4].clip.length);


			TutorialCanvas.SetActive (false);


		}
		/// <summary>
		/// Update this instance.
		/// </summary>
		private void Update()
		{
			// The slider advances only while the axis is above 0, and it stops only at exactly 0.
			// For example, moving the stick straight from 0.5 to -0.3 neither stops nor restarts
			// the running coroutine.
			if (!isRichTodemond) {

				if (CrossPlatformInputManager.GetAxis ("Horizontaljoystick") > 0 && !isCompletionCoroutineOn) {

					// Started by name so that the StopCoroutine call below can stop it.
					StartCoroutine ("StageCompletionSlider");
					isCompletionCoroutineOn = true;
				}
				if (CrossPlatformInputManager.GetAxis ("Horizontaljoystick") == 0 && isCompletionCoroutineOn) 
				{
					StopCoroutine ("StageCompletionSlider");
					isCompletionCoroutineOn = false;
				}
			}
		}
		/// <summary>
		/// Games the over.
		/// </summary>
		public void GameOver()
		{
			gameplay.SetActive (false);
			prosGameObject.SetActive (false);


			ViewGamePlay.instance.OnGameOverResetCurrentScore ();
			// Destroy is deferred to the end of the frame, so destroying children while iterating
			// over the transform does not disturb the loop.
			foreach (Transform child in platefromPerant) {
				Destroy (child.gameObject);
			}

			foreach (Transform child in weponContiner) {
				Destroy (child.gameObject);
			}
			// Children 0 and 1 of the player root are treated as the spawned player parts;
			// OnGameRestart recreates them through PlayerSelection.
			Destroy (mainplayer.transform.GetChild (0).gameObject);
			Destroy (mainplayer.transform.GetChild (1).gameObject);

			Destroy (demondClone);
			// Changes the shared material, so every renderer using it returns to its starting
			// scroll offset.
			upperBig.GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", Vector2.zero);
			upperBig.GetComponent<BackgroundMovement> ().timeReplaceMent = 0f;
			Joystick.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-7.5f, 10.7f);


			// Save point: after passing 0.5, the first game over restores 0.5, or 1 if the demon
			// was reached. For example, reaching 0.6 then dying gives 0.5; dying again after
			// passing 0.5 gives 0.
			if (ishalfCompleted) {
				if (!isOneTime) {
				
					if (isRichTodemond) {
					
						ViewGamePlay.instance.completionSlider.value = 1f;
					} 
					else {
					
						ViewGamePlay.instance.completionSlider.value = 0.5f;
					}
					isOneTime = true;
				} 
				else {
					ViewGamePlay.instance.completionSlider.value = 0f;
				}
			}
			else {
				ViewGamePlay.instance.completionSlider.value = 0f;
			}
			isRichTodemond = false;
			ishalfCompleted = false;

			ViewGamePlay.instance.energyBarImage.fillAmount = 1f;

			prosGameObject.SetActive (true);
			restartCounter++;
		}
		/// <summary>
		/// Pauses the restart.
		/// </summary>
		public void pauseRestart()
		{
			// Restarts from the pause menu. The teardown matches GameOver, but it never restores a
			// save point and does not increment restartCounter.
			gameplay.SetActive (false);
			prosGameObject.SetActive (false);

			ViewGamePlay.instance.OnGameOverResetCurrentScore ();
			foreach (Transform child in platefromPerant) {
				Destroy (child.gameObject);
			}

			foreach (Transform child in weponContiner) {
				Destroy (child.gameObject);
			}
			// Once possessed, Reset has already destroyed the player parts, so only the demon
			// (possibly null) and the assistant child are removed.
			if (!isPossed) {

				Destroy (mainplayer.transform.GetChild (0).gameObject);
				Destroy (mainplayer.transform.GetChild (1).gameObject);

				Destroy (AssitantGameobject.transform.GetChild (0).gameObject);
				Destroy (demondClone);
			} 
			else {
				if(demondClone!=null)
				{
					Destroy (demondClone);
				}
				Destroy (AssitantGameobject.transform.GetChild (0).gameObject);
			}
			upperBig.GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", Vector2.zero);
			upperBig.GetComponent<BackgroundMovement> ().timeReplaceMent = 0f;
			Joystick.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-7.5f, 10.7f);

			ViewGamePlay.instance.completionSlider.value = 0f;

			ViewGamePlay.instance.energyBarImage.fillAmount = 1f;

			prosGameObject.SetActive (true);

			// Cancels every coroutine started on this component, including the slider, tutorial,
			// possession and scoring sequences.
			StopAllCoroutines ();
			gameplay.SetActive (true);
		
			StartingPlateFromInstantiate ();
			isPossed = false;
			mainplayer.GetComponent<PlayerClass> ().PlayerSelection ();
			AssitantGameobject.GetComponent<AssitingClass> ().AssitingSelection ();
		}
		/// <summary>
		/// Stages the completion slider.
		/// </summary>
		/// <returns>The completion slider.</returns>
		IEnumerator StageCompletionSlider()
		{
			// Each tick waits stageSpeed seconds of scaled time, so Pause freezes it. A Slider
			// clamps to its maxValue, so with maxValue 1 an overshoot such as 0.98 + 0.05 lands on
			// exactly 1 and ends the loop.
			while (ViewGamePlay.instance.completionSlider.value != 1) {

				yield return new WaitForSeconds (currentLevel.levelData.stageSpeed);
				ViewGamePlay.instance.completionSlider.value += StageCompletionIncrement;
				if(ViewGamePlay.instance.completionSlider.value>=0.5f && !ishalfCompleted)
				{
				
					// ishalfCompleted is cleared in GameOver, so the save-point sound plays once
					// per attempt.
					ishalfCompleted = true;
					SoundManager.Instance.playSavePointSound();

				}
			
			}

			if (ViewGamePlay.instance.completionSlider.value == 1) {

				isRichTodemond = true;

				DemondInstitate ();


			}

			yield return null;

		}
		public void Pause()
		{
			isPause = true;
			// A timeScale of 0 halts WaitForSeconds and Invoke timers; Update still runs.
			Time.timeScale = 0f;
		}
		public void Resume()
		{
			isPause = false;
			Time.timeScale = 1f;
		}
		/// <summary>
		/// Players the posse proccess.
		/// </summary>
		public void PlayerPosseProcesss()
		{

			// Hides the controls and pause button so the player cannot act during the scripted
			// sequence; Reset shows them again.
			MoblieJoyStickRef.SetActive (false);
			ViewGamePlay.instance.pauseButton.SetActive (false);
			DemondInstitateForPossesPlayer ();
		}
		/// <summary>
		/// Raises the game restart event.
		/// </summary>
		public void OnGameRestart()
		{

			gameplay.SetActive (true);
			StartingPlateFromInstantiate ();
			mainplayer.GetComponent<PlayerClass> ().PlayerSelection ();
			// GameOver increments the counter first, so the restart after the fourth game over
			// leads to possession with an empty energy bar. The counter then returns to 0, so a
			// later win earns the 500 bonus.
			if(restartCounter==4)
			{
				
				ViewGamePlay.instance.energyBarImage.fillAmount = 0f;
				PlayerPosseProcesss ();
				restartCounter = 0;

			}
		}
		/// <summary>
		/// Startings the plate from instantiate.
		/// </summary>
		private void StartingPlateFromInstantiate()
		{
			// Uses prefab 0 at a fixed spot as the starting platform, parented under
			// platefromPerant so the restart paths can destroy it.
			plateformClone = Instantiate (currentLevel.levelData.levelWisePlateFrom [0].gameObject, new Vector3 (-4.13f, -2.97f, 0f), Quaternion.identity);
			plateformClone.transform.parent = platefromPerant.transform;
		}
		/// <summary>
		/// Loads the level as number.
		/// </summary>
		/// <param name="number">Number.</param>
		public void LoadLevelAsNumber(int number)
		{

			prosGameObject.SetActive (true);
			currentLevel = Levels[number];
			GLOBALS.Instance.BackGroundTextureGameManager = currentLevel.levelData.BackGroundTexture;
			StartingPlateFromInstantiate ();
			upperBig.GetComponent<Renderer>().sharedMaterial.SetTexture ("_MainTex",GLOBALS.Instance.BackGroundTextureGameManager);
			ViewGamePlay.instance.demonImage.sprite = currentLevel.levelData.demonSprite;
			GLOBALS.Instance.stageNumber = number;
			// The best score for a stage is stored under the stage number as its PlayerPrefs key.
			ViewGamePlay.instance.highScoreText.text = PlayerPrefs.GetInt (GLOBALS.Instance.stageNumber.ToString ()).ToString ();

			particleClone = Instantiate (currentLevel.levelData.particleSystem, currentLevel.levelData.particleSystem.GetComponent<Transform> ().position, currentLevel.levelData.particleSystem.GetComponent<Transform> ().rotation);
			particleClone.transform.parent = gameplay.transform;
		}
		/// <summary>
		/// Instatiates the platefrom.
		/// </summary>
		public void InstatiatePlatefrom(float platefromPosition)
		{

			// Up to 0.9 on the slider, random prefabs are chosen from every index except the last,
			// because int Random.Range excludes its max. With 5 prefabs, indices 0..3 are drawn,
			// and index 4 appears only after 0.9.
			if (ViewGamePlay.instance.completionSlider.value <= 0.9) {

				int num = generateRandomNumber (0, currentLevel.levelData.levelWisePlateFrom.Count-1);
				plateformClone= Instantiate(currentLevel.levelData.levelWisePlateFrom[num].gameObject,new Vector2 (platefromPosition,-2.97f),Quaternion.identity);
				plateformClone.transform.parent = platefromPerant.transform;
			}
			else {

				plateformClone= Instantiate(currentLevel.levelData.levelWisePlateFrom[currentLevel.levelData.levelWisePlateFrom.Count-1].gameObject,new Vector2 (platefromPosition,-2.97f),Quaternion.identity);
				plateformClone.transform.parent = platefromPerant.transform;
				
			}
		}
		/// <summary>
		/// Generates the random number.
		/// </summary>
		/// <returns>The random number.</returns>
		public static int generateRandomNumber(int min,int max)
		{
			
			// Draws again until the value differs from the previous result, so the same prefab is
			// never picked twice in a row when the range holds more than one value.
			int num = Random.Range (min, max);
			// The range must hold at least two values, since max is excluded; with Range(0,1) only
			// 0 can come out, and a retry could never succeed.
			if (num == lastRandomNumber && max - min > 1) {
			
				return generateRandomNumber (min, max);
			}
			else{
			
				lastRandomNumber = num;
				return num;
			}
			
		}
		/// <summary>
		/// Demonds the instantiate.
		/// </summary>
		private void DemondInstitate()
		{

			demondClone=Instantiate (currentLevel.levelData.demon.gameObject,demonPosition ,Quaternion.identity);
			// Parented under gameplay, so hiding gameplay also hides the demon.
			demondClone.transform.parent = gameplay.transform;
			demondClone.GetComponent<DemondClass> ().StartAttacking ();
		}
		/// <summary>
		/// Demonds to the instantiate for posses player.
		/// </summary>
		private void DemondInstitateForPossesPlayer()
		{

			// The demon starts at x=5 one unit above player part 0 and glides to its side over 8
			// s, while part 1 rises to y=7.
			demondClone=Instantiate (currentLevel.levelData.demon.gameObject,new Vector3(5f,mainplayer.transform.GetChild(0).transform.position.y+1f,0f) ,Quaternion.identity);
			iTween.MoveTo (demondClone,new Vector3(mainplayer.transform.GetChild(0).transform.position.x+1f,mainplayer.transform.GetChild(0).transform.position.y+1f,0f),8f);
			iTween.MoveTo (mainplayer.transform.GetChild(1).gameObject,new Vector3(mainplayer.transform.GetChild(1).transform.position.x,7f,0f),8f);
		
			// With its collider disabled, the demon makes no physics contacts during the scripted
			// approach.
			demondClone.GetComponent<BoxCollider2D> ().enabled=false;
			demondClone.transform.parent = gameplay.transform;
			isPosseing = true;
			isPossed = true;
			demondClone.GetComponent<DemondClass> ().StartPossing ();
			StartCoroutine ("PossingPlayer");
		}
		/// <summary>
		/// Possings the player.
		/// </summary>
		/// <returns>The player.</returns>
		IEnumerator PossingPlayer()
		{
			// Reset is invoked 2 s after the exit tweens begin, 7 s into the sequence, so the
			// player parts and demon are destroyed well before their 8 s tweens end.
			yield return new WaitForSeconds (5f);
			iTween.RotateTo (mainplayer.transform.GetChild (0).gameObject,new Vector3 (0f,0f,90f),2f);
			iTween.MoveTo (demondClone,new Vector3(13f,0f,0f),8f);
			iTween.MoveTo (mainplayer.transform.GetChild (0).gameObject,new Vector3 (13f,0f,0f),8f);
			Invoke ("Reset", 2f);


		}
		/// <summary>
		/// Reset the game mechanism after possing and return to normal gameplay
		/// </summary>
		private void Reset()
		{
			iTween.MoveTo (AssitantGameobject.transform.GetChild (0).gameObject,new Vector3 (-4f,-1f,0f),2f);
			// Re-enables the assistant's AssitingSubClass as it moves in at (-4,-1). isPossed
			// stays true here.
			AssitantGameobject.transform.GetChild (0).gameObject.GetComponent<AssitingSubClass> ().enabled = true;

			MoblieJoyStickRef.SetActive (true);
			ViewGamePlay.instance.pauseButton.SetActive (true);

			// These parts are gone after possession, which is why pauseRestart skips them when
			// isPossed is true.
			Destroy (mainplayer.transform.GetChild (0).gameObject);
			Destroy (mainplayer.transform.GetChild (1).gameObject);

			Destroy (demondClone);
			isPosseing = false;

		}
		/// <summary>
		/// Demondie this instance.
		/// </summary>
		public void Demondie()
		{

			foreach (Transform child in weponContiner) {
				Destroy (child.gameObject);
			}
			ViewGamePlay.instance.energyBarImage.fillAmount = 1f;
			// Started by name and cancelled by pauseRestart's StopAllCoroutines.
			StartCoroutine ("StoringPointsInHevan");
		}
		/// <summary>
		/// Storings the points in hevan.
		/// </summary>
		/// <returns>The points in hevan.</returns>
		IEnumerator StoringPointsInHevan()
		{
			MoblieJoyStickRef.SetActive (false);
			SoundManager.Instance.churchPlay ();
			ViewGamePlay.instance.pauseButton.SetActive (false);
			ViewGamePlay.instance.SocreAffermativeText.SetActive (true);
			// With three or more restarts, no bonus is added.
			if (restartCounter == 0) {
				ViewGamePlay.instance.OnScoreUpdate (500, GLOBALS.Instance.stageNumber);
			}
			else if (restartCounter == 1) {
				ViewGamePlay.instance.OnScoreUpdate (250, GLOBALS.Instance.stageNumber);
			}
			else if (restartCounter == 2) {
				ViewGamePlay.instance.OnScoreUpdate (100, GLOBALS.Instance.stageNumber);
			}
			// Parses the displayed score, so text that is not an integer throws here. A score of 0
			// leaves the message unchanged; 250 gives "Good Job".
			int socre=int.Parse(ViewGamePlay.instance.currentScoreText.text);
			if (socre > 0 && socre < 100) {
				ViewGamePlay.instance.SocreAffermativeText.GetComponent<Text> ().text = "You Can Do Better"; 
			}
			else if(socre>99 && socre<500) {
				ViewGamePlay.instance.SocreAffermativeText.GetComponent<Text> ().text = "Good Job"; 
			}
			else if(socre>499 && socre<1000) {
				ViewGamePlay.instance.SocreAffermativeText.GetComponent<Text> ().text = "Great Job"; 
			}
			else if(socre>999) {
				ViewGamePlay.instance.SocreAffermativeText.GetComponent<Text>().text="Outstanding Play";
			}
			iTween.ScaleTo(ViewGamePlay.instance.SocreAffermativeText,new Vector3(1f,1f,1f),2f);
			yield return new WaitForSeconds(2f);
			ViewGamePlay.instance.SocreAffermativeText.SetActive (false);
			ViewGamePlay.instance.PointInAHevanText.SetActive (true);
			// Waits once per point, but each wait lasts at least one frame, so 500 points at 60
			// fps take about 8.3 s rather than 5 s.
			for(int i=socre;i>0;i--){
			
				yield return new WaitForSeconds (0.01f);
			}
			SoundManager.Instance.chruchBall.Stop ();
			ViewGamePlay.instance.PointInAHevanText.SetActive (false);
			// After possession the player parts were destroyed in Reset, so the player is selected
			// again before being positioned.
			if (isPossed) {


				yield return new WaitForSeconds (0.1f);
				ViewGamePlay.instance.energyBarImage.fillAmount = 1f;
				PlayerClass.Instance.PlayerSelection ();

			}
			iTween.MoveTo (AssitantGameobject.transform.GetChild(0).gameObject,new Vector3 (mainplayer.transform.GetChild (0).position.x-1f,mainplayer.transform.GetChild (0).position.y,0f),2f);
			demondClone=Instantiate(currentLevel.levelData.demon,new Vector3(6f,mainplayer.transform.GetChild (0).position.y,0f), Quaternion.identity);
			// Shrinks x and y by 0.1 and forces z to 1.
			demondClone.transform.localScale = new Vector3 (demondClone.transform.localScale.x - 0.1f, demondClone.transform.localScale.y - 0.1f, 1f);
			iTween.MoveTo (demondClone, new Vector3 (mainplayer.transform.GetChild (0).position.x + 3f, mainplayer.transform.GetChild (0).position.y, 0f), 2f);

			demondClone.transform.GetChild (0).transform.GetChild(1).transform.GetComponent<Image>().color=new Color32(255,255,255,255);
			SoundManager.Instance.PlayCurrentSeletedPrayer();
			// Reports the stage as a 1-based level number.
			UnityAnalyticsManager.Instance.LevelCompleteEvent (GLOBALS.Instance.stageNumber + 1, socre, mainplayer.GetComponent<PlayerClass> ().playerName, AssitantGameobject.GetComponent<AssitingClass> ().assitingName);
 
			yield return new WaitForSeconds (SoundManager.Instance.durationOfCurrentPlaySound);

			// Unlocks the next stage only when the highest unlocked stage is cleared. With L=2,
			// clearing stage 2 sets 3, and clearing stage 1 leaves 2.
			if(PlayerPrefs.GetInt("L")==GLOBALS.Instance.stageNumber){
				PlayerPrefs.SetInt("L",GLOBALS.Instance.stageNumber+1);
			}
			PlayerPrefs.SetInt ("isQuit",1);
			// Loads the first scene in the build list; the new manager's Awake resets
			// restartCounter to 0.
			Application.LoadLevel (0);
			yield return null;
		}
		/// <summary>
		/// Raises the application quit event.
		/// </summary>
		void OnApplicationQuit()
		{
			PlayerPrefs.SetInt ("isFirstTimeGameplay",0);
		}
    }
}
