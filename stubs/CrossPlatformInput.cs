// Stand-in for Unity's standard assets cross-platform input: the virtual axes that the on-screen
// joystick sets (here the player's "axis" command) and the game reads.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;
		public static void SetAxis(string name, float value) => axes[name] = value;
	}
}
