/*
 * Weapon menu screen that sits between the assisting menu (back) and the player menu (forward),
 * with a delayed navigation cue on first-time play.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Games.Expulsar {
	public class ViewWeaponMenu : UIView {

		public static ViewWeaponMenu instance;

		void Start()
		{
			instance=this;
		}

		public override void Show()
		{
			base.Show();
		}

		public override void Hide()
		{
			base.Hide();
		}

		public override void ShowAnimated(AnimationDirection sourceDirection) 
		{
			base.ShowAnimated(sourceDirection);

			if(PlayerPrefs.GetInt("isFirstTimeGameplay")==0){

				// Uses cue index 2, where the level screen uses 4. It fires one second after
				// showing, only when isFirstTimeGameplay is 0 or unset.
				SoundManager.Instance.MenuNavigationSound[2].PlayDelayed(1f);
			}

		}
		public override void HideAnimated(AnimationDirection getAwayDirection)
		{
			base.HideAnimated(getAwayDirection);

			// Stops all navigation cues, not just index 2.
			foreach (AudioSource item in SoundManager.Instance.MenuNavigationSound) 
			{
				item.Stop();
			}
		}

		public void OnPlayButtonTapped()
		{
			HideAnimated(AnimationDirection.right);

			ViewChoosePayerMenu.instance.ShowAnimated(AnimationDirection.right);

		}

		public void OnBackTapped()
		{
			HideAnimated(AnimationDirection.left);
			
			ViewAssitingMenu.instance.ShowAnimated(AnimationDirection.left);
		}
	}
}
