/*
 * Main menu screen: keeps a menu particle object active only while the menu is shown, and routes
 * each menu button to a different view by sliding this one out to the right and stopping the
 * welcome voice. The skip handler ends the storyboard sequence by setting two preference flags,
 * halting its audio and coroutine, and hiding its panel.
 */
using UnityEngine;

namespace Games.Expulsar {
	public class ViewMainMenu : UIView {

		public static ViewMainMenu instance;

		public GameObject mainmenuParticleSystem;

	

		public GameObject StorybordPanel;
		public GameObject Storybord1;
		public GameObject Storybord2;

		public GameObject[] Storybord1Images;
		public GameObject[] Storybord2Images;
	
		void Start ()
		{

			// instance is assigned only here, so other views reading it before this Start runs get
			// null.
			instance = this;

		}

		public override void Show ()
		{
			base.Show ();

			// Show and ShowAnimated both activate the particles, and Hide and HideAnimated both
			// deactivate them, so either path keeps them matched to visibility.
			mainmenuParticleSystem.SetActive (true);

		}

		public override void Hide ()
		{
			base.Hide ();

			mainmenuParticleSystem.SetActive (false);

		}
		
		public override void ShowAnimated (AnimationDirection sourceDirection)
		{
			base.ShowAnimated (sourceDirection);

			mainmenuParticleSystem.SetActive (true);
		}
		
		public override void HideAnimated (AnimationDirection getAwayDirection)
		{
			base.HideAnimated (getAwayDirection);

			mainmenuParticleSystem.SetActive (false);

		}

		public void OnSkipButtonTapped()
		{
			PlayerPrefs.SetInt ("isStory", 1);
			PlayerPrefs.SetInt ("isFromSkip", 1);

			SoundManager.Instance.StorybordAudio.Stop ();

			GameManager.instance.StopStoryBordCoroutine ();

			SoundManager.Instance.GameStartingSound ();

			StorybordPanel.SetActive (false);

		}

		public void OnPlayButtonTapped()
		{
			HideAnimated(AnimationDirection.right);
			

			ViewCharacterMenu.instance.ShowAnimated(AnimationDirection.right);

			SoundManager.Instance.playButtonClickSound();

			// Each navigation handler ends with this so the welcome clip does not keep playing
			// over the next view.
			StopSoundWelcomeToExpulsar ();
		}


		public void OnOptionButtonTapped()
		{
			HideAnimated(AnimationDirection.right);
			
			
			ViewOption.instance.ShowAnimated(AnimationDirection.right);

			SoundManager.Instance.playButtonClickSound ();

			StopSoundWelcomeToExpulsar ();
		
		}

		public void OnPlayPayerTapped()
		{
			HideAnimated(AnimationDirection.right);
			
			
			ViewPlayPayer.instance.ShowAnimated(AnimationDirection.right);
			SoundManager.Instance.playButtonClickSound ();

			StopSoundWelcomeToExpulsar ();
		
		}

		public void OnHelpTapped()
		{
			HideAnimated(AnimationDirection.right);
			
			
			ViewHelp.instance.ShowAnimated(AnimationDirection.right);
			SoundManager.Instance.playButtonClickSound ();

			StopSoundWelcomeToExpulsar ();
		
		}


		void StopSoundWelcomeToExpulsar()
		{
			SoundManager.Instance.WelcometoExpulsar.Stop ();
		}



	}
}
