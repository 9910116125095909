// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): only the members
// the game and its player call. Nothing is drawn; the player prints what they hold.
using System;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action listeners;

		public void AddListener(Action call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}

	public class UnityEvent<T>
	{
		Action<T> listeners;

		public void AddListener(Action<T> call) => listeners += call;
		public void Invoke(T value) => listeners?.Invoke(value);
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue, maxValue = 1f;

		public float value
		{
			get { return current; }
			set { current = Math.Clamp(value, minValue, maxValue); }
		}
	}

	/// <summary>Setting isOn to another value raises onValueChanged, as in Unity.</summary>
	public class Toggle : Behaviour
	{
		bool on = true;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
		public bool interactable = true;
	}
}
