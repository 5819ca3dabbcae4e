// Stand-in for the Unity engine, which can't be had here: only the UnityEngine and UnityEngine.UI
// members that src/ calls, and the host's handles (Engine.NewScene, Engine.RunFrame) that example/
// and the tests use. Physics and rendering are not rebuilt: the host sends OnTriggerEnter with
// SendMessage and sets Renderer.isVisible.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Components keep their own name here, unlike Unity, where a component's name is its
		/// GameObject's.
		/// </summary>
		public string name;

		/// <summary>
		/// Only a GameObject is removed, and at once; a component passed in stays, unlike Unity,
		/// which removes components too.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.objects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		private bool activeSelf = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// A message no behaviour has is skipped silently, unlike Unity, whose default SendMessage
		/// logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.Call(behaviour, methodName, value == null ? new object[0] : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T component = t.gameObject.GetComponent<T>();
				if (component != null) return component;
			}
			return default;
		}

		/// <summary>
		/// Inactive children are searched too, unlike Unity's default, which skips inactive
		/// objects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T component = GetComponent<T>();
			return component != null ? component : Engine.objects.Where(o => o.transform.parent == transform)
				.Select(o => o.transform.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(string methodName) => Engine.Step(this, (IEnumerator)Engine.Call(this, methodName));

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add((this, methodName, Engine.time + time, repeatRate));
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: unlike Unity, it is not derived from the parent's position.
		/// </summary>
		public Vector3 position;
		/// <summary>
		/// Defaults to all zeros, unlike Unity's identity rotation.
		/// </summary>
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static float Distance(Vector3 a, Vector3 b) => (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public record struct Quaternion(float x, float y, float z, float w);

	public class Camera : Component
	{
		public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
	}

	public class Renderer : Component
	{
		public bool isVisible;
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Material material;
	}

	public class Material : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying never turns false again, unlike Unity, where it ends with the clip.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Collider : Component { }

	public static class Time
	{
		public static int frameCount;
		public static float deltaTime;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)System.Math.Sin(f);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held only in memory, unlike Unity, which keeps these values between runs.
		/// </summary>
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => values[key] = value;

		public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key, defaultValue);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// The engine's loop, as plain as it can be: the host starts a scene and runs its frames.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string methodName, float next, float rate)> invokes = new();
		private static readonly List<(MonoBehaviour behaviour, IEnumerator routine, float resumeAt)> coroutines = new();
		internal static float time;

		/// <summary>Starts a new empty scene.</summary>
		public static void NewScene()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			time = 0;
			Time.frameCount = 0;
		}

		/// <summary>Runs one frame: Start and Update on active behaviours, then due invokes and coroutines.</summary>
		public static void RunFrame(float deltaTime)
		{
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Time.frameCount++;
			foreach (GameObject gameObject in objects.Where(o => o.activeInHierarchy).ToArray())
			{
				foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
					Call(behaviour, "Update");
				}
			}
			for (int i = 0; i < invokes.Count; i++)
			{
				var (behaviour, methodName, next, rate) = invokes[i];
				if (time >= next && objects.Contains(behaviour.gameObject))
				{
					invokes[i] = (behaviour, methodName, next + rate, rate);
					Call(behaviour, methodName);
				}
			}
			foreach (var coroutine in coroutines.Where(c => time >= c.resumeAt).ToArray())
			{
				coroutines.Remove(coroutine);
				if (objects.Contains(coroutine.behaviour.gameObject)) Step(coroutine.behaviour, coroutine.routine);
			}
		}

		internal static void Step(MonoBehaviour behaviour, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add((behaviour, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		/// <summary>Calls a message by name, private ones too, as the engine does; a missing one is skipped.</summary>
		internal static object Call(object target, string methodName, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
