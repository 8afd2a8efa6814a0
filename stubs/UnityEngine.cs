// Stand-in for the Unity engine (UnityEngine): only the members the game calls, with no physics or
// drawing, and EngineLoop, which runs the scene's frames as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Takes the component off its object at once.
		/// </summary>
		public static void Destroy(Component component)
		{
			component.gameObject.components.Remove(component);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			EngineLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// The first object of that name that is active in the hierarchy, else null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return EngineLoop.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public T GetComponent<T>() where T : Component
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T match)
				{
					found.Add(match);
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Adds the component and runs its Awake at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake", null);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, public or private, on each MonoBehaviour of the object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				behaviour.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// Position and angles are the parent's plus the local ones; a new child comes last.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return ParentSum(false) + localPosition; }
			set { localPosition = value - ParentSum(false); }
		}

		public Vector3 eulerAngles
		{
			get { return ParentSum(true) + localEulerAngles; }
			set { localEulerAngles = value - ParentSum(true); }
		}

		/// <summary>
		/// Setting it keeps the world position and angles.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position, angles = eulerAngles;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				eulerAngles = angles;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		private Vector3 ParentSum(bool angles)
		{
			if (parentTransform == null)
			{
				return new Vector3();
			}
			return angles ? parentTransform.eulerAngles : parentTransform.position;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time)
		{
			EngineLoop.invokes.Add((this, methodName, Time.time + time));
		}

		/// <summary>
		/// Runs the routine up to its first yield; EngineLoop resumes it when its wait has ended.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.Resume(routine);
		}

		internal void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class MeshCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
	}

	public class Material
	{
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value)
		{
			offsets[name] = value;
		}

		public Vector2 GetTextureOffset(string name)
		{
			return offsets.TryGetValue(name, out Vector2 value) ? value : new Vector2();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Animation : Behaviour
	{
		private string playing;

		public void Play(string animation)
		{
			playing = animation;
		}

		public void Stop()
		{
			playing = null;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		// A power of two keeps frame times and whole or half second waits exact.
		public static float deltaTime { get { return 1f / 64; } }
	}

	/// <summary>
	/// The engine's part: holds the scene's objects and runs its frames.
	/// </summary>
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(IEnumerator routine, float due)> coroutines = new List<(IEnumerator, float)>();
		private static int frame;

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>
		/// Runs the scene for that many seconds: each frame calls Start on new behaviours, Update on
		/// the enabled ones of active objects, then the due Invokes and coroutines.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
			{
				Time.time = ++frame * Time.deltaTime;
				List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
				foreach (GameObject o in objects)
				{
					behaviours.AddRange(o.GetComponents<MonoBehaviour>());
				}
				foreach (MonoBehaviour behaviour in behaviours)
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						behaviour.Call("Start", null);
					}
				}
				foreach (MonoBehaviour behaviour in behaviours)
				{
					if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains(behaviour))
					{
						behaviour.Call("Update", null);
					}
				}
				foreach (var invoke in invokes.ToArray())
				{
					if (invoke.due <= Time.time)
					{
						invokes.Remove(invoke);
						invoke.behaviour.Call(invoke.method, null);
					}
				}
				foreach (var coroutine in coroutines.ToArray())
				{
					if (coroutine.due <= Time.time)
					{
						coroutines.Remove(coroutine);
						Resume(coroutine.routine);
					}
				}
			}
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				float wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0;
				coroutines.Add((routine, Time.time + wait));
			}
		}

		/// <summary>
		/// Empties the scene: objects, time, PlayerPrefs, Invokes and coroutines.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			PlayerPrefs.ints.Clear();
			frame = 0;
			Time.time = 0;
		}
	}
}
