using UnityEngine;

namespace Games.Expulsar
{
	/// <summary>
	/// The assistant object.
	/// </summary>
	public class AssitingClass : MonoBehaviour
	{
		public string assitingName;
		/// <summary>
		/// The assistants to choose from, each carrying an AssitingSubClass.
		/// </summary>
		public GameObject[] assistants;

		void Start()
		{
			AssitingSelection();
		}

		/// <summary>
		/// Creates the chosen assistant as child 0 of the assistant object.
		/// </summary>
		public void AssitingSelection()
		{
			GameObject assistant = assistants[GLOBALS.Instance.assitingNumber];
			Instantiate(assistant, assistant.transform.position, Quaternion.identity).transform.parent = transform;
			assitingName = assistant.name;
		}
	}
}
