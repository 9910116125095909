// Stand-in for the Unity engine (UnityEngine): only the members the game calls, and Engine, the
// frame loop that runs its scripts on this machine. It is not Unity: nothing is drawn or heard;
// a sound that starts writes a line naming it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Copies the whole hierarchy into the scene, with its components' field values.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		/// <summary>Done at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.destroyed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			transform.parent = null;
			foreach (Type type in components.Where(type => type != typeof(RectTransform)))
				AddComponent(type);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		internal GameObject Copy(Transform parent)
		{
			var copy = (GameObject)MemberwiseClone();
			copy.components = components.Select(component => component.Copy(copy)).ToList();
			copy.transform.parent = parent;
			foreach (Transform child in transform)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Copy(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component, IEnumerable
	{
		List<Transform> children = new List<Transform>();
		Transform parentTransform;
		/// <summary>
		/// Position is a plain field, so moving a parent does not move its children, unlike Unity,
		/// where position is the world position derived from the parents.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				(parentTransform?.children ?? Engine.roots).Remove(this);
				parentTransform = value;
				(value?.children ?? Engine.roots).Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		internal override Component Copy(GameObject owner)
		{
			var copy = (Transform)base.Copy(owner);
			copy.children = new List<Transform>();
			copy.parentTransform = null;
			return copy;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<(string name, double time)> invokes = new List<(string, double)>();

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName), methodName);

		/// <summary>Stops only the coroutines started by this name.</summary>
		public void StopCoroutine(string methodName) => coroutines.RemoveAll(coroutine => coroutine.name == methodName);
		public void StopAllCoroutines() => coroutines.Clear();
		public void Invoke(string methodName, float time) => invokes.Add((methodName, Engine.time + time));

		internal override Component Copy(GameObject owner)
		{
			var copy = (MonoBehaviour)base.Copy(owner);
			copy.awoken = copy.started = false;
			copy.coroutines = new List<Coroutine>();
			copy.invokes = new List<(string, double)>();
			return copy;
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal string name;
		internal double time;
		internal int frame;
	}

	/// <summary>
	/// The frame loop, as Unity runs it: Awake when an active object appears, Start before the
	/// first Update (for a loaded scene, as soon as it is loaded), Update, coroutines and Invoke,
	/// then what was destroyed or loaded in the frame.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		/// <summary>What Application.LoadLevel(index) builds.</summary>
		public static readonly List<Action> scenes = new List<Action>();
		public static List<Transform> roots = new List<Transform>();
		internal static List<Object> destroyed = new List<Object>();
		internal static double time, realTime;
		internal static int frameCount, levelToLoad = -1;
		static bool loading;

		/// <summary>Runs the game for this long, one frame at the least.</summary>
		public static void Step(float seconds)
		{
			float run = 0f;
			do
			{
				Frame();
				run += frameTime;
			} while (run < seconds - 0.001f);
		}

		/// <summary>Sends OnApplicationQuit.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Behaviours(roots.ToArray()))
				Call(behaviour, "OnApplicationQuit");
		}

		/// <summary>
		/// Only Awake, Start, Update, coroutines, Invoke and OnApplicationQuit reach scripts. Unity
		/// also sends messages such as OnEnable, OnDisable, LateUpdate, FixedUpdate and OnDestroy,
		/// which this stub never sends.
		/// </summary>
		static void Frame()
		{
			frameCount++;
			// deltaTime is always 0.02 s times timeScale, unlike Unity, where it is the measured
			// length of the last frame.
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			realTime += frameTime;
			List<MonoBehaviour> behaviours = StartAll();
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour.started && behaviour.isActiveAndEnabled))
				Call(behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours)
			{
				foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
					if (behaviour.coroutines.Contains(coroutine) && frameCount >= coroutine.frame && time >= coroutine.time - 0.0001)
						Step(behaviour, coroutine);
				foreach (var invoke in behaviour.invokes.ToArray().Where(invoke => time >= invoke.time - 0.0001))
				{
					behaviour.invokes.Remove(invoke);
					Call(behaviour, invoke.name);
				}
			}
			foreach (Object obj in destroyed.ToArray())
			{
				if (obj is GameObject gameObject)
				{
					gameObject.transform.parent = null;
					roots.Remove(gameObject.transform);
				}
				else
					((Component)obj).gameObject.components.Remove((Component)obj);
			}
			destroyed.Clear();
			if (levelToLoad >= 0)
				Load();
		}

		static void Load()
		{
			roots = new List<Transform>();
			loading = true;
			scenes[levelToLoad]();
			levelToLoad = -1;
			loading = false;
			foreach (Transform root in roots.ToArray())
				Wake(root.gameObject);
			StartAll();
		}

		/// <summary>Runs Start for the active behaviours that have not started.</summary>
		static List<MonoBehaviour> StartAll()
		{
			List<MonoBehaviour> behaviours = Behaviours(roots.ToArray());
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started && behaviour.isActiveAndEnabled))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			return behaviours;
		}

		/// <summary>The active objects at and under these, depth first.</summary>
		public static IEnumerable<GameObject> Active(IEnumerable<Transform> level) => level.Where(transform => transform.gameObject.activeSelf)
			.SelectMany(transform => new[] { transform.gameObject }.Concat(Active(transform.Cast<Transform>())));

		static List<MonoBehaviour> Behaviours(params Transform[] level) => Active(level).SelectMany(active => active.GetComponents<MonoBehaviour>()).ToList();

		internal static void Wake(GameObject gameObject)
		{
			if (loading || !gameObject.activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in Behaviours(gameObject.transform).Where(behaviour => !behaviour.awoken))
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
		}

		/// <summary>Calls a script's message; an exception is printed and the frame goes on.</summary>
		internal static object Call(MonoBehaviour behaviour, string method)
		{
			try
			{
				return behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var coroutine = new Coroutine { routine = routine, name = name };
			owner.coroutines.Add(coroutine);
			Step(owner, coroutine);
			return coroutine;
		}

		static void Step(MonoBehaviour owner, Coroutine coroutine)
		{
			bool more = false;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
			if (!more)
			{
				owner.coroutines.Remove(coroutine);
				return;
			}
			coroutine.frame = frameCount + 1;
			coroutine.time = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0f);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>Loads the scene anew at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>Kept in a file, one "key=value" a line, so they last from one launch to the next.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Load() => File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Load().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			// Every SetInt rewrites the file at once, while Unity writes PlayerPrefs to disk on
			// quit or on PlayerPrefs.Save.
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0f, 0f);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			float half = (float)Math.PI / 360f;
			float sx = (float)Math.Sin(x * half), cx = (float)Math.Cos(x * half);
			float sy = (float)Math.Sin(y * half), cy = (float)Math.Cos(y * half);
			float sz = (float)Math.Sin(z * half), cz = (float)Math.Cos(z * half);
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public class AudioClip : Object
	{
		public float length;

		/// <summary>A silent clip: only its length is kept.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	/// <summary>Plays in real time; a sound that starts unmuted writes "sound: NAME".</summary>
	public class AudioSource : MonoBehaviour
	{
		public AudioClip clip;
		public bool mute;
		double start;
		bool playing, announced;

		public bool isPlaying => playing && Engine.realTime < start + clip.length;

		public void Play() => PlayDelayed(0f);

		public void PlayDelayed(float delay)
		{
			start = Engine.realTime + delay;
			playing = true;
			announced = false;
			Update();
		}

		public void Stop() => playing = false;

		void Update()
		{
			if (playing && !announced && Engine.realTime >= start)
			{
				announced = true;
				if (!mute)
					Console.WriteLine("sound: " + gameObject.name);
			}
		}
	}

	public class Animator : Behaviour
	{
		public string state;

		/// <summary>
		/// Only the state name is recorded. No animation runs and no transition ever changes the
		/// state, unlike Unity's Animator.
		/// </summary>
		public void Play(string stateName) => state = stateName;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTexture(string name, Texture value) => textures[name] = value;
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class BoxCollider2D : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}
}
