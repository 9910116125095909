/*
 * Menu after the weapon menu: it plays voice guide 3 when it slides in, stops every guide when it
 * slides out, stores the tapped prayer's index in GLOBALS, and leads right to level selection or
 * back left to the weapon menu.
 */
using UnityEngine;

namespace Games.Expulsar {
	/// <summary>
	/// Chooses the prayer that SoundManager.PlayCurrentSeletedPrayer plays when a level is completed.
	/// </summary>
	public class ViewChoosePayerMenu : UIView {

		public static ViewChoosePayerMenu instance;

		void Start()
		{
			instance=this;
		}

		public override void ShowAnimated(AnimationDirection sourceDirection) 
		{
			base.ShowAnimated(sourceDirection);
			PlayVoiceGuide(3);
		}

		public override void HideAnimated(AnimationDirection getAwayDirection)
		{
			base.HideAnimated(getAwayDirection);
			StopVoiceGuides();
		}

		public void OnPayerTapped(int number)
		{
			// The number is the button's position among the prayer choices, so "HailMary" stores
			// 1.
			GLOBALS.Instance.prayerNumber=number;
		}

		public void OnPlayButtonTapped()
		{
			HideAnimated(AnimationDirection.right);

			ViewLevelSelection.instance.ShowAnimated(AnimationDirection.right);
		}

		public void OnBackTapped()
		{
			HideAnimated(AnimationDirection.left);

			ViewWeaponMenu.instance.ShowAnimated(AnimationDirection.left);
		}
	}
}
