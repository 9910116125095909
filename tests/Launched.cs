using System;
using System.IO;
using System.Linq;
using Games.Expulsar.Player;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Games.Expulsar.Tests
{
	/// <summary>
	/// Launches scene 0 as player/ builds it, with PlayerPrefs in a file of the test's own, and
	/// plays it through the player's commands.
	/// </summary>
	public abstract class Launched : IDisposable
	{
		readonly TextWriter console = Console.Out;
		readonly StringWriter output = new StringWriter();

		protected Launched()
		{
			PlayerPrefs.path = Path.GetTempFileName();
			Console.SetOut(output);
			Launch();
		}

		/// <summary>A new launch: the game's statics as a new process has them.</summary>
		protected void Launch()
		{
			GLOBALS.Instance = new GLOBALS();
			Time.timeScale = 1f;
			CrossPlatformInputManager.SetAxis("Horizontaljoystick", 0f);
			Scene.Launch();
		}

		/// <summary>Runs the commands and returns what they printed, which holds no exception.</summary>
		protected string Run(params string[] lines)
		{
			int start = output.GetStringBuilder().Length;
			foreach (string line in lines)
				Program.Run(line);
			string printed = output.ToString().Substring(start);
			Assert.DoesNotContain("Exception", printed);
			return printed;
		}

		/// <summary>From the main menu to stage 0, with the first choices.</summary>
		protected string Play() => Run("click Skip", "click Play", "click Play", "click Play", "click Play", "click Play", "click Level0", "click Play", "wait 0.1");

		protected static string[] Lines(string printed) => printed.Split('\n', StringSplitOptions.RemoveEmptyEntries);
		protected static bool Shown(UIView view) => view.GetComponent<Canvas>().enabled;
		protected static GameManager Manager => GameManager.instance;
		protected static ViewGamePlay View => ViewGamePlay.instance;
		protected static Transform[] Children(GameObject parent) => parent.transform.Cast<Transform>().ToArray();
		protected static int Demons => Children(Manager.gameplay).Count(child => child.gameObject.name.StartsWith("Demon"));

		public void Dispose()
		{
			Console.SetOut(console);
			File.Delete(PlayerPrefs.path);
		}
	}
}
