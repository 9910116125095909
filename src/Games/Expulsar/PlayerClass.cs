using UnityEngine;

namespace Games.Expulsar
{
	/// <summary>
	/// The player object.
	/// </summary>
	public class PlayerClass : MonoBehaviour
	{
		public static PlayerClass Instance;

		public string playerName;
		/// <summary>
		/// The characters to choose from. Each holds the body and the part that rises away in a
		/// possession, which become the player's children 0 and 1.
		/// </summary>
		public GameObject[] characters;

		void Start()
		{
			Instance = this;
			PlayerSelection();
		}

		/// <summary>
		/// Creates the chosen character under the player object.
		/// </summary>
		public void PlayerSelection()
		{
			GameObject character = characters[GLOBALS.Instance.characterNumber];
			foreach (Transform part in character.transform) {
				Instantiate(part.gameObject, part.position, Quaternion.identity).transform.parent = transform;
			}
			playerName = character.name;
		}
	}
}
