using UnityEngine;
using UnityEngine.UI;

//***********************************************************************
//***This class is handle for arithmetics manageing of diffrenet types  **
//*** of prefabs like nagetive or postive prefab.                      **
//***********************************************************************
namespace Games.Expulsar
{
	/// <summary>
	/// Props manager.
	/// </summary>
    public class PropsManager : MonoBehaviour
    {
        #region Public Variables
		/// <summary>
		/// The instance.
		/// <remarks>This is singleton type object.
		/// If required for debuging a single object.
		/// </remarks>
		/// </summary>
		public static  PropsManager Instance;
        public Transform clonePerant;
		/// <summary>
		/// The mirrors score.
		/// <remarks>Better to depricate if very early version is .</remarks>
		/// </summary>
        public int mirrorsScore;
		/// <summary>
		/// The gold score.
		/// <remarks>Better to depricate if very early version is .</remarks>
		/// </summary>
		public int goldScore;
		/// <summary>
		/// The loaves bread score.
		/// <remarks>Better to depricate if very early version is .</remarks>
		/// </summary>
		public int loavesBreadScore;

		/// <summary>
		/// The cross energy.
		/// <remarks> Game is desing in such a way that we can have a postive energy to better controll the game
		/// so here for cross i gave them some extra energy.
		/// </remarks>
		/// </summary>
        public float crossEnergy=0.5f; // Can Set in job , lebor and agnus dei rays
		/// <summary>
		/// The holy water energy.
		/// </summary>
		public float holyWaterEnergy=0.1f;// Can Set in prayer and gradience
		/// <summary>
		/// The red sacred heart energy.
		/// </summary>
		public float redSacredHeartEnergy=0.2f;// Can Set in lPeter Damian and holy cross

		#endregion
		/// <summary>
		/// The gold coin energy.
		/// <remarks>Nagetive Score</remarks>
		/// </summary>
		public float goldCoinEnergy=-0.1f;
		/// <summary>
		/// The mirrors energy.
		/// <remarks>Nagetive Score</remarks>
		/// </summary>
		public float mirrorsEnergy=-0.5f;// Can Set in lPeter Damian and holy cross
		/// <summary>
		///  The loves of leavended bread energy.
		/// </summary>
		public float lovesOfLeavendedBreadEnergy=-0.2f;// Can Set in the josh 

		/// <summary>
		/// Game object for managing all Score Arihmatics
		/// </summary>
		public void Start(){
			// Set in Start, not Awake, so any use of Instance before this object's first Start
			// finds null.
			Instance = this;
		}
		/// <summary>
		/// When Specific Game object collide with  player
		/// <remarks>This method is call automatic when game ogject collide with
		/// player end make appropriate energy and sound effect .</remarks>
		/// </summary>
		/// <param name="prosname">Prosname.</param>
        public void OnTriggerWithProps(string prosname)
        {
            
            // Names are matched exactly and case-sensitively; any other name does nothing.
            // Positive energies go with the positive sound and negative ones with the negative
            // sound, so changing a sign means changing the sound too.
            if (prosname == "HolyWaterDroplets")
            {


				ViewGamePlay.instance.OnProsIntraction(holyWaterEnergy);
				SoundManager.Instance.playPositiveObjSound();

            }
            else if(prosname=="Mirrors")
            {
				
				ViewGamePlay.instance.OnProsIntraction(mirrorsEnergy);
				SoundManager.Instance.playnagetiveObjSound();
            }
            else if(prosname=="RedHearts")
            {
				
				ViewGamePlay.instance.OnProsIntraction(redSacredHeartEnergy);
				SoundManager.Instance.playPositiveObjSound();
            }
            else if(prosname=="Cross")
            {
				
				ViewGamePlay.instance.OnProsIntraction(crossEnergy);
				SoundManager.Instance.playPositiveObjSound();
            }
            else if(prosname=="GoldCoins")
            {
				
				ViewGamePlay.instance.OnProsIntraction(goldCoinEnergy);
				SoundManager.Instance.playnagetiveObjSound();
            }
            else if(prosname=="LoavesBread")
            {
				
				ViewGamePlay.instance.OnProsIntraction(lovesOfLeavendedBreadEnergy);
				SoundManager.Instance.playnagetiveObjSound();
            }

        }
		/// <summary>
		/// Increses the score.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="canvasClone">Canvas clone.</param>
        public void IncreseScore(string name,GameObject canvasClone) {

			// Only the three negative items score here. Other names leave both the score and the
			// label unchanged.
			if (name == "Mirrors") {
				if (!GameManager.instance.isPossed) {
					ViewGamePlay.instance.OnScoreUpdate (mirrorsScore, GLOBALS.Instance.stageNumber);
					canvasClone.transform.GetChild (0).GetComponent<Text> ().text = "+" + mirrorsScore.ToString ();
				}
				else {
					// While possessed, each item pays less than normal: mirrors 5 less, bread 2
					// and gold 1. Example: a mirrorsScore of 20 gives 15, and the label shows
					// "+15".
					ViewGamePlay.instance.OnScoreUpdate (mirrorsScore-5, GLOBALS.Instance.stageNumber);
					canvasClone.transform.GetChild (0).GetComponent<Text> ().text = "+" + (mirrorsScore-5).ToString ();
				}
					
			} else if (name == "LoavesBread") {
				if (!GameManager.instance.isPossed) {
					ViewGamePlay.instance.OnScoreUpdate (loavesBreadScore, GLOBALS.Instance.stageNumber);
					canvasClone.transform.GetChild (0).GetComponent<Text> ().text = "+" + loavesBreadScore.ToString ();
				}
				else {
					ViewGamePlay.instance.OnScoreUpdate (loavesBreadScore-2, GLOBALS.Instance.stageNumber);
					canvasClone.transform.GetChild (0).GetComponent<Text> ().text = "+" + (loavesBreadScore-2).ToString ();
				}
			} else if (name == "GoldCoins") {
				if (!GameManager.instance.isPossed) {
					ViewGamePlay.instance.OnScoreUpdate (goldScore, GLOBALS.Instance.stageNumber);
					canvasClone.transform.GetChild (0).GetComponent<Text> ().text = "+" + goldScore.ToString ();
				}
				else {
					ViewGamePlay.instance.OnScoreUpdate (goldScore-1, GLOBALS.Instance.stageNumber);
					canvasClone.transform.GetChild (0).GetComponent<Text> ().text = "+" + (goldScore-1).ToString ();
				}
			}
        }
		/// <summary>
		/// Increses the score by colletingpositive assiting.
		/// </summary>
		/// <param name="name">Name.</param>
        public void IncreseScoreByColletingPositiveAssiting(string name)
        {
			// Fixed points: 1 for holy water, 10 for a red heart and 5 for a cross. Unknown names
			// add nothing.
			if (name == "HolyWaterDroplets") {

				ViewGamePlay.instance.OnScoreUpdate (1, GLOBALS.Instance.stageNumber);

			}
			else if(name == "RedHearts")
			{
				ViewGamePlay.instance.OnScoreUpdate (10, GLOBALS.Instance.stageNumber);
			}
			else if(name == "Cross")
			{

				ViewGamePlay.instance.OnScoreUpdate (5, GLOBALS.Instance.stageNumber);
			}
			// The sound plays for any name, including ones that added no points.
			SoundManager.Instance.playPositiveObjSound ();
        }   
    }

}
