/*
 * The help view; its Back button slides it out to the left and slides the main menu in.
 */
namespace Games.Expulsar {
	public class ViewHelp : UIView {

		public static ViewHelp instance;

		void Start()
		{
			instance=this;
		}

		public void OnBackTapped()
		{
			HideAnimated(AnimationDirection.left);

			ViewMainMenu.instance.ShowAnimated(AnimationDirection.left);
		}
	}
}
