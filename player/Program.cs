// The host's part: Unity and a phone are not here, so this program loads scene 0, runs the frame
// loop and reads a player's input, and the events the game's physics would raise, as typed
// commands, one a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace Games.Expulsar.Player
{
	/// <summary>
	/// Every command runs inside the frame loop: a command's effects, such as Start on objects it
	/// activates, show up only after the frame that Run steps at its end.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			// Launch registers the scene builder and runs one frame, and that frame loads scene 0,
			// so every active view's Start has set its instance before the first command is read.
			Scene.Launch();
			string line;
			// Input ends at end of file. Run returns false only for "quit", which has already sent
			// OnApplicationQuit, so Main returns at once and never sends it a second time.
			while ((line = Console.ReadLine()) != null)
				if (!Run(line))
					return;
			Engine.Quit();
		}

		/// <summary>Runs one command in the frame it arrives in; false after quit.</summary>
		public static bool Run(string line)
		{
			// Runs of spaces give no empty words, so a blank line makes FirstOrDefault return null
			// and the switch does nothing.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (words.FirstOrDefault())
				{
					case null:
						return true;
					case "wait":
						// "wait" returns before the shared one-frame step, so "wait 1" runs
						// exactly 50 frames of 0.02 s, not 51, and "wait 0" still runs one frame.
						Engine.Step(Number(words[1]));
						return true;
					case "quit":
						Engine.Quit();
						return false;
					case "click":
						Click(words[1]);
						break;
					case "send":
						// Every word after the method name is one argument, so "send Player Foo 3
						// Nun" passes two arguments.
						Send(words[1], words[2], words.Skip(3).ToArray());
						break;
					case "axis":
						CrossPlatformInputManager.SetAxis(words[1], Number(words[2]));
						break;
					case "show":
						foreach (Transform root in Engine.roots.ToList())
							Show(root, "");
						break;
					default:
						Console.WriteLine("unknown command: " + words[0]);
						break;
				}
			}
			catch (Exception e)
			{
				// A missing word (for example "wait" with no number), a bad number or a script's
				// exception is printed here, and the frame still steps below.
				Console.WriteLine(e.GetBaseException());
			}
			// Every command except wait and quit advances one frame, including unknown commands
			// and failed ones.
			Engine.Step(0f);
			return true;
		}

		/// <summary>
		/// The invariant culture makes "0.5" parse the same on any machine locale.
		/// </summary>
		static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

		/// <summary>The first active object with this name or path.</summary>
		static GameObject Find(string name, Func<GameObject, bool> fits) =>
			Engine.Active(Engine.roots.ToList()).FirstOrDefault(found => ("/" + Path(found.transform)).EndsWith("/" + name) && fits(found));

		/// <summary>
		/// Gives the full path from the root, such as "Gameplay/Player". Find compares "/" + this
		/// path with "/" + name by suffix, so "Play" matches "MainMenu/Play" but not
		/// "MainMenu/PlayPrayer".
		/// </summary>
		static string Path(Transform transform) => transform.parent == null ? transform.gameObject.name : Path(transform.parent) + "/" + transform.gameObject.name;

		/// <summary>Shown: no Canvas above it is disabled.</summary>
		static bool Shown(GameObject found)
		{
			// An object with no Canvas anywhere above it counts as shown.
			for (Transform transform = found.transform; transform != null; transform = transform.parent)
				if (transform.GetComponent<Canvas>()?.enabled == false)
					return false;
			return true;
		}

		static void Click(string name)
		{
			// When the object has a Button, that Button must be interactable; otherwise any Toggle
			// qualifies. Because Find returns the first match depth first, hidden views' buttons
			// with the same name are passed over.
			GameObject found = Find(name, candidate => Shown(candidate) && (candidate.GetComponent<Button>()?.interactable ?? candidate.GetComponent<Toggle>() != null));
			if (found == null)
				Console.WriteLine("no shown, interactable button or toggle: " + name);
			else if (found.GetComponent<Button>() is Button button)
				button.onClick.Invoke();
			else
				found.GetComponent<Toggle>().isOn = !found.GetComponent<Toggle>().isOn;
		}

		/// <summary>Calls a public method of a component on the object; arguments are numbers, words or names of objects.</summary>
		static void Send(string name, string method, string[] arguments)
		{
			// Tries each MonoBehaviour of the first active object with that name. An unknown name
			// gives an empty array, so the loop falls through to the message.
			foreach (MonoBehaviour behaviour in Find(name, found => true)?.GetComponents<MonoBehaviour>() ?? new MonoBehaviour[0])
			{
				var call = behaviour.GetType().GetMethod(method);
				// A method matches by name and parameter count only, and the first component that
				// has one wins. Overloaded names make GetMethod throw, and Run prints that
				// exception.
				if (call == null || call.GetParameters().Length != arguments.Length)
					continue;
				// A GameObject parameter is looked up by name and is null if none is found; any
				// other parameter is converted from its word, so "3" becomes an int and "0.5" a
				// float.
				call.Invoke(behaviour, call.GetParameters().Select((parameter, i) => parameter.ParameterType == typeof(GameObject)
					? Find(arguments[i], found => true)
					: Convert.ChangeType(arguments[i], parameter.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				return;
			}
			Console.WriteLine("no object " + name + " with a method " + method + " of " + arguments.Length + " arguments");
		}

		static void Show(Transform transform, string indent)
		{
			GameObject shown = transform.gameObject;
			// An inactive object, a disabled Canvas or a sound that is not playing is skipped
			// together with all its children, so the tree lists only what is visible or audible
			// now.
			if (!shown.activeSelf || shown.GetComponent<Canvas>()?.enabled == false || shown.GetComponent<AudioSource>()?.isPlaying == false)
				return;
			var state = new List<string>();
			if (shown.GetComponent<Text>() is Text text)
				state.Add("\"" + text.text + "\"");
			if (shown.GetComponent<Slider>() is Slider slider)
				state.Add("value " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
			if (shown.GetComponent<Image>() is Image image)
				state.Add("fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			if (shown.GetComponent<Toggle>() is Toggle toggle)
				state.Add(toggle.isOn ? "on" : "off");
			if (shown.GetComponent<Button>()?.interactable == false)
				state.Add("not interactable");
			if (shown.GetComponent<Animator>()?.state is string animation)
				state.Add(animation);
			// Prints, for example, "Score [\"12\"]" indented two spaces per level.
			Console.WriteLine(indent + shown.name + (state.Count > 0 ? " [" + string.Join(", ", state) + "]" : ""));
			foreach (Transform child in transform)
				Show(child, indent + "  ");
		}
	}
}
