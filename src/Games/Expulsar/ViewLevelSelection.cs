/*
 * Level picker screen: enables level buttons up to a saved progress index, and moves from itself
 * to gameplay or back to the player menu.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Games.Expulsar {
	public class ViewLevelSelection: UIView  {

		public static ViewLevelSelection instance;
		public RectTransform scrollContent;
		public Button [] levelButton;



		void Start () 
		{
			instance=this;

			for(int i=0;i<levelButton.Length;i++){

				// Button i is enabled when i <= saved "L". For example, L = 2 enables buttons 0 to
				// 2, and a missing key reads as 0, which enables only the first.
				levelButton[i].interactable=i<=PlayerPrefs.GetInt("L");
			}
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

				// Plays only while isFirstTimeGameplay is 0 or unset, one second after the view
				// starts showing.
				SoundManager.Instance.MenuNavigationSound[4].PlayDelayed(1f);
			}

		}
		public override void HideAnimated(AnimationDirection getAwayDirection)
		{
			base.HideAnimated(getAwayDirection);

			foreach (AudioSource item in SoundManager.Instance.MenuNavigationSound) 
			{
				item.Stop();
			}
		}

		public void OnPlayButtonTapped()
		{
			HideAnimated(AnimationDirection.right);

			SoundManager.Instance.LevelStartSound.Play();

			ViewGamePlay.instance.ShowAnimated(AnimationDirection.right);

			GameManager.instance.StartGame ();

		}

		public void OnBackTapped()
		{
			HideAnimated(AnimationDirection.left);

			ViewChoosePayerMenu.instance.ShowAnimated(AnimationDirection.left);

			ResetScroll ();
		}

		void ResetScroll()
		{
			// Only x returns to 0; the vertical scroll position is kept.
			scrollContent.anchoredPosition = new Vector2 (0, scrollContent.anchoredPosition.y);
		}


	}
}
