/*
 * Registers the one instance at Start and, when asked, sends a LevelComplete analytics event
 * holding the level, score, player name and assistant name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

namespace Games.Expulsar
{
	/// <summary>
	/// Sends the game's analytics events.
	/// </summary>
	public class UnityAnalyticsManager : MonoBehaviour
	{
		public static UnityAnalyticsManager Instance;

		void Start()
		{
			Instance = this;
		}

		public void LevelCompleteEvent(int level, int score, string player, string assisting)
		{
			Analytics.CustomEvent ("LevelComplete", new Dictionary<string, object> {
				{ "level", level },
				{ "score", score },
				{ "player", player },
				{ "assisting", assisting }
			});
		}
	}
}
