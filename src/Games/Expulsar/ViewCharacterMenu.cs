/*
 * First menu after the main menu: it plays voice guide 0 when it slides in, stops every guide when
 * it slides out, stores the tapped character's index in GLOBALS for PlayerSelection, and leads
 * right to the assistant menu or back left to the main menu.
 */
using UnityEngine;

namespace Games.Expulsar {
	/// <summary>
	/// Chooses the character that PlayerClass.PlayerSelection creates.
	/// </summary>
	public class ViewCharacterMenu : UIView {

		public static ViewCharacterMenu instance;

		void Start()
		{
			instance=this;
		}

		public override void ShowAnimated(AnimationDirection sourceDirection) 
		{
			base.ShowAnimated(sourceDirection);
			PlayVoiceGuide(0);
		}

		public override void HideAnimated(AnimationDirection getAwayDirection)
		{
			base.HideAnimated(getAwayDirection);
			StopVoiceGuides();
		}

		public void OnCharacterTapped(int number)
		{
			GLOBALS.Instance.characterNumber=number;
		}

		public void OnPlayButtonTapped()
		{
			HideAnimated(AnimationDirection.right);

			ViewAssitingMenu.instance.ShowAnimated(AnimationDirection.right);
		}

		public void OnBackTapped()
		{
			HideAnimated(AnimationDirection.left);

			ViewMainMenu.instance.ShowAnimated(AnimationDirection.left);
		}
	}
}
