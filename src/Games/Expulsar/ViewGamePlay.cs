using UnityEngine;
using UnityEngine.UI;

namespace Games.Expulsar {
	public class ViewGamePlay : UIView {

		public static ViewGamePlay instance;

		public Slider completionSlider;
		public Image energyBarImage;
		public GameObject pauseButton;
		public Image demonImage;
		public Text highScoreText;
		/// <summary>
		/// The current score as a plain number; StoringPointsInHevan parses it.
		/// </summary>
		public Text currentScoreText;
		public GameObject SocreAffermativeText;
		public GameObject PointInAHevanText;

		int currentScore;

		void Start()
		{
			instance=this;
		}

		/// <summary>
		/// Adds the points; a score that beats the stage's best is saved under the stage number
		/// as text, the key LoadLevelAsNumber reads.
		/// </summary>
		public void OnScoreUpdate(int points, int stageNumber)
		{
			currentScore+=points;
			currentScoreText.text=currentScore.ToString();

			if(currentScore>PlayerPrefs.GetInt(stageNumber.ToString())){

				PlayerPrefs.SetInt(stageNumber.ToString(),currentScore);
				highScoreText.text=currentScore.ToString();
			}
		}

		public void OnGameOverResetCurrentScore()
		{
			currentScore=0;
			currentScoreText.text=currentScore.ToString();
		}

		/// <summary>
		/// Adds a prop's energy to the bar; an emptied bar starts the possession, once.
		/// </summary>
		public void OnProsIntraction(float energy)
		{
			energyBarImage.fillAmount+=energy;

			if(energyBarImage.fillAmount<=0f && !GameManager.instance.isPossed){

				GameManager.instance.PlayerPosseProcesss();
			}
		}
	}
}
