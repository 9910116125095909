using System.Collections.Generic;
using UnityEngine;

namespace Games.Expulsar
{
	/// <summary>
	/// A level of GameManager.Levels.
	/// </summary>
	public class level
	{
		public levelData levelData = new levelData();
	}

	/// <summary>
	/// What a level is made of.
	/// </summary>
	public class levelData
	{
		/// <summary>
		/// Seconds between two steps of the stage completion slider.
		/// </summary>
		public float stageSpeed;
		public List<GameObject> levelWisePlateFrom = new List<GameObject>();
		public Texture2D BackGroundTexture;
		public Sprite demonSprite;
		public GameObject particleSystem;
		/// <summary>
		/// The demon prefab: DemondClass, an Animator and a BoxCollider2D; its child 0 holds at
		/// least two children, child 1 with an Image.
		/// </summary>
		public GameObject demon;
	}
}
