/*
 * Options screen with a sound toggle: the saved "sound" preference mutes or unmutes every
 * AudioSource under a container object, both at start and on each toggle change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Games.Expulsar {
	public class ViewOption : UIView {

		public static ViewOption instance;


		public Toggle checkBox;

		public GameObject soundsContiner;

		void Start ()
		{

			instance = this;

			// A value of 0, or an unset key, means sound on: all sources are unmuted and the box
			// is checked. Any other value mutes them and unchecks the box.
			if(PlayerPrefs.GetInt("sound")==0)
			{
				foreach (Transform item in soundsContiner.transform) 
				{
					// Iterates direct children only. Each child must carry an AudioSource, or
					// GetComponent returns null and this line throws.
					item.GetComponent<AudioSource>().mute=false;
				}

				checkBox.isOn=true;
			}
			else
			{
				foreach (Transform item in soundsContiner.transform) 
				{
					item.GetComponent<AudioSource>().mute=true;
				}

				checkBox.isOn=false;
			}

		}



		public override void Show ()
		{
			base.Show ();
		}
		
		public override void Hide ()
		{
			base.Hide ();
		}
		
		public override void ShowAnimated (AnimationDirection sourceDirection)
		{
			base.ShowAnimated (sourceDirection);

		}
		
		public override void HideAnimated (AnimationDirection getAwayDirection)
		{				
			base.HideAnimated (getAwayDirection);

		}
		
		public void OnOptionButtonTapped()
		{
			
		}




		public void OnBackTapped()
		{
			HideAnimated(AnimationDirection.left);
			
			ViewMainMenu.instance.ShowAnimated(AnimationDirection.left);

		}


		public void OnToggle()
		{
			// This is the inverse of the mapping in Start: unchecked saves 1 and mutes, checked
			// saves 0 and unmutes.
			if(checkBox.isOn==false)
			{
				PlayerPrefs.SetInt("sound",1);

				foreach (Transform item in soundsContiner.transform)
				{
					item.GetComponent<AudioSource>().mute=true;

				}

				checkBox.isOn=false;


			}
			else
			{
				PlayerPrefs.SetInt("sound",0);

				foreach (Transform item in soundsContiner.transform)
				{
					item.GetComponent<AudioSource>().mute=false;
					
				}

				checkBox.isOn=true;
			}

		}
	


	}
}
