using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace Games.Expulsar
{
	/// <summary>
	/// Scrolls the background while the joystick is pushed.
	/// </summary>
	public class BackgroundMovement : MonoBehaviour
	{
		/// <summary>
		/// Grows with time while the joystick is pushed and becomes the material's "_MainTex"
		/// offset; GameOver zeroes both.
		/// </summary>
		public float timeReplaceMent;

		void Update()
		{
			if (CrossPlatformInputManager.GetAxis ("Horizontaljoystick") != 0) {
				timeReplaceMent += Time.deltaTime;
				GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", new Vector2 (timeReplaceMent, 0f));
			}
		}
	}
}
