/*
 * Switches the demon's Animator to its attacking or its possessing state when asked.
 */
using UnityEngine;

namespace Games.Expulsar
{
	/// <summary>
	/// The demon.
	/// </summary>
	public class DemondClass : MonoBehaviour
	{
		public void StartAttacking()
		{
			GetComponent<Animator>().Play("Attacking");
		}

		public void StartPossing()
		{
			GetComponent<Animator>().Play("Possing");
		}
	}
}
