using UnityEngine;

namespace Games.Expulsar
{
	/// <summary>
	/// The assistant's own behaviour, enabled by GameManager's Reset when the assistant takes the
	/// possessed player's place.
	/// </summary>
	public class AssitingSubClass : MonoBehaviour
	{
	}
}
