using UnityEngine;

namespace Games.Expulsar
{
	/// <summary>
	/// What the game keeps across Application.LoadLevel: the chosen stage and the menus' choices.
	/// </summary>
	public class GLOBALS
	{
		public static GLOBALS Instance = new GLOBALS();

		public int stageNumber;
		public Texture2D BackGroundTextureGameManager;
		public int characterNumber;
		public int assitingNumber;
		public int prayerNumber;
	}
}
