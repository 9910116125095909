/*
 * Plays one prayer at a time: a tap stops every prayer before starting the chosen one, and Back
 * stops them all before returning to the main menu.
 */
using UnityEngine;

namespace Games.Expulsar {
	/// <summary>
	/// The main menu's Play Prayer: plays the prayer tapped.
	/// </summary>
	public class ViewPlayPayer : UIView {

		public static ViewPlayPayer instance;

		void Start()
		{
			instance=this;
		}

		public void OnPayerTapped(int number)
		{
			StopPayers();

			SoundManager.Instance.prayers[number].Play();
		}

		public void OnBackTapped()
		{
			StopPayers();

			HideAnimated(AnimationDirection.left);

			ViewMainMenu.instance.ShowAnimated(AnimationDirection.left);
		}

		void StopPayers()
		{
			foreach (AudioSource item in SoundManager.Instance.prayers) 
			{
				item.Stop();
			}
		}
	}
}
