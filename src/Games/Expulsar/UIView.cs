using UnityEngine;

namespace Games.Expulsar {
	/// <summary>
	/// Base of every view. The view's GameObject stays active, so that its Start sets its
	/// instance at load; shown or hidden is its Canvas.
	/// </summary>
	public class UIView : MonoBehaviour {

		/// <summary>
		/// How far a view slides in from, or out to, a side.
		/// </summary>
		const float slideDistance = 1000f;

		public virtual void Show()
		{
			GetComponent<Canvas>().enabled=true;
		}

		public virtual void Hide()
		{
			GetComponent<Canvas>().enabled=false;
		}

		public virtual void ShowAnimated(AnimationDirection sourceDirection)
		{
			Show();
			transform.position=Side(sourceDirection);
			iTween.MoveTo(gameObject,Vector3.zero,0.5f);
		}

		public virtual void HideAnimated(AnimationDirection getAwayDirection)
		{
			Hide();
			iTween.MoveTo(gameObject,Side(getAwayDirection),0.5f);
		}

		/// <summary>
		/// Plays a menu's voice guide a second after it shows, while isFirstTimeGameplay is 0.
		/// </summary>
		protected void PlayVoiceGuide(int index)
		{
			if(PlayerPrefs.GetInt("isFirstTimeGameplay")==0){

				SoundManager.Instance.MenuNavigationSound[index].PlayDelayed(1f);
			}
		}

		protected void StopVoiceGuides()
		{
			foreach (AudioSource item in SoundManager.Instance.MenuNavigationSound) 
			{
				item.Stop();
			}
		}

		static Vector3 Side(AnimationDirection direction)
		{
			switch (direction) {
			case AnimationDirection.left:
				return new Vector3(-slideDistance,0f,0f);
			case AnimationDirection.right:
				return new Vector3(slideDistance,0f,0f);
			case AnimationDirection.up:
				return new Vector3(0f,slideDistance,0f);
			default:
				return new Vector3(0f,-slideDistance,0f);
			}
		}
	}
}
