using UnityEngine;

namespace Games.Expulsar
{
	/// <summary>
	/// Sound manager. Every source is a child of the container that ViewOption.soundsContiner
	/// names, so that the sound option reaches them all.
	/// </summary>
	public class SoundManager : MonoBehaviour
	{
		public static SoundManager Instance;

		public AudioSource StorybordAudio;
		public AudioSource WelcometoExpulsar;
		/// <summary>
		/// Five steps of the gameplay tutorial.
		/// </summary>
		public AudioSource[] GameplayTutorial;
		/// <summary>
		/// The menus' voice guides: character, assisting, weapon, prayer, level selection.
		/// </summary>
		public AudioSource[] MenuNavigationSound;
		public AudioSource LevelStartSound;
		public AudioSource chruchBall;
		public AudioSource savePointSound;
		public AudioSource buttonClickSound;
		public AudioSource positiveObjSound;
		public AudioSource nagetiveObjSound;
		public AudioSource[] prayers;
		/// <summary>
		/// The length of the prayer PlayCurrentSeletedPrayer played last.
		/// </summary>
		public float durationOfCurrentPlaySound;

		void Start()
		{
			Instance = this;
		}

		public void GameStartingSound()
		{
			WelcometoExpulsar.Play();
		}

		public void churchPlay()
		{
			chruchBall.Play();
		}

		public void playSavePointSound()
		{
			savePointSound.Play();
		}

		public void playButtonClickSound()
		{
			buttonClickSound.Play();
		}

		public void playPositiveObjSound()
		{
			positiveObjSound.Play();
		}

		public void playnagetiveObjSound()
		{
			nagetiveObjSound.Play();
		}

		public void PlayCurrentSeletedPrayer()
		{
			AudioSource prayer = prayers[GLOBALS.Instance.prayerNumber];
			prayer.Play();
			durationOfCurrentPlaySound = prayer.clip.length;
		}
	}
}
