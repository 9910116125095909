/*
 * Second menu, between the character and weapon menus: it plays voice guide 1 when it slides in,
 * stops every guide when it slides out, stores the tapped assistant's index in GLOBALS, and leads
 * right or back left.
 */
using UnityEngine;

namespace Games.Expulsar {
	/// <summary>
	/// Chooses the assistant that AssitingClass.AssitingSelection creates.
	/// </summary>
	public class ViewAssitingMenu : UIView {

		public static ViewAssitingMenu instance;

		void Start()
		{
			instance=this;
		}

		public override void ShowAnimated(AnimationDirection sourceDirection) 
		{
			base.ShowAnimated(sourceDirection);
			PlayVoiceGuide(1);
		}

		public override void HideAnimated(AnimationDirection getAwayDirection)
		{
			base.HideAnimated(getAwayDirection);
			StopVoiceGuides();
		}

		public void OnAssitingTapped(int number)
		{
			// The number is the button's position among the assistant choices, so "Dove" stores 1.
			GLOBALS.Instance.assitingNumber=number;
		}

		public void OnPlayButtonTapped()
		{
			HideAnimated(AnimationDirection.right);

			ViewWeaponMenu.instance.ShowAnimated(AnimationDirection.right);
		}

		public void OnBackTapped()
		{
			HideAnimated(AnimationDirection.left);

			ViewCharacterMenu.instance.ShowAnimated(AnimationDirection.left);
		}
	}
}
