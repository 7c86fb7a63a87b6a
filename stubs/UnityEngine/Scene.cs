// Stand-in for the Unity engine, not the engine: a plain scene of objects and components, messages
// sent by reflection, Invoke, coroutines and a frame loop that the host drives through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied here: a component gives a null prefab and a
			// NullReferenceException, while Unity copies the component's object and returns the
			// copied component.
			GameObject prefab = original as GameObject;
			return (T)(Object)Host.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// A component throws InvalidCastException here, where Unity would copy its object.
			return Host.Instantiate((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj, float t = 0)
		{
			if (t > 0)
			{
				Host.Schedule(obj, t, 0, () => Destroy(obj));
			}
			else if (obj is GameObject gameObject && !obj.destroyed)
			{
				// Removes the object at once, where Unity waits until after the current Update
				// loop; a component given here is never destroyed, while Unity destroys it.
				Host.Remove(gameObject);
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.All<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any tag is accepted, unlike Unity, which throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool live;

		public GameObject(string name = "New Game Object") : this(name, true)
		{
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			transform = (Transform)Add(typeof(Transform), false);
			if (live)
			{
				this.live = true;
				Host.objects.Add(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Add(typeof(T), live);
		}

		internal Component Add(Type type, bool awake)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(required.type.IsInstanceOfType))
				{
					Add(required.type, awake);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (awake)
			{
				Host.Send(component, "Awake");
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return Tree().SelectMany(part => part.components.OfType<T>()).ToArray();
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null here rather than the exception Unity throws.
			return Host.objects.FirstOrDefault(g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.Invoke(this, methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Invoke(this, methodName, time, repeatRate);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(this, routine);
		}

		public void StopAllCoroutines()
		{
			Host.StopCoroutines(this);
		}
	}

	public sealed class Transform : Component
	{
		/// <summary>
		/// Rotating a parent neither turns nor moves its children here, unlike Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 worldPosition;
		Transform parentTransform;

		/// <summary>Children move along with their parent.</summary>
		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				foreach (Transform child in children)
				{
					child.position += value - worldPosition;
				}
				worldPosition = value;
			}
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static HashSet<string> pressed = new HashSet<string>();
		internal static HashSet<string> down = new HashSet<string>();

		/// <summary>
		/// A button that was never set up gives false, where Unity throws an ArgumentException.
		/// </summary>
		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		internal static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>The stand-in has no assets: nothing is found.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return null;
		}
	}

	/// <summary>
	/// The host's side of the stand-in: prefabs, frames, button presses and clearing the scene.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;

		sealed class Timer
		{
			public Object owner;
			public float due;
			public float repeat;
			public int frame;
			public Action action;
			public bool coroutine;
		}

		/// <summary>An object that is not live: no messages, not found, only copied by Instantiate.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>Every live component of type T, T may be an interface.</summary>
		public static T[] All<T>()
		{
			return objects.ToArray().SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		/// <summary>Input.GetButtonDown(buttonName) is true during the next frame.</summary>
		public static void Press(string buttonName)
		{
			Input.pressed.Add(buttonName);
		}

		public static void Clear()
		{
			objects.Clear();
			timers.Clear();
			touching.Clear();
			Input.pressed.Clear();
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>
		/// One frame: Start for new behaviours, trigger entries, Update, then due Invokes and coroutines.
		/// </summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = Input.pressed;
			Input.pressed = new HashSet<string>();
			foreach (Behaviour behaviour in All<Behaviour>())
			{
				if (behaviour.enabled && !behaviour.started && !behaviour.destroyed)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			CheckTriggers();
			foreach (Behaviour behaviour in All<Behaviour>())
			{
				if (behaviour.enabled && behaviour.started && !behaviour.destroyed)
				{
					Send(behaviour, "Update");
				}
			}
			foreach (Timer timer in timers.ToArray())
			{
				if (timer.owner.destroyed)
				{
					timers.Remove(timer);
				}
				else if (timer.frame < frame && timer.due <= Time.time && timers.Contains(timer))
				{
					if (timer.repeat > 0)
					{
						timer.due += timer.repeat;
					}
					else
					{
						timers.Remove(timer);
					}
					timer.action();
				}
			}
		}

		static void CheckTriggers()
		{
			SphereCollider[] colliders = All<SphereCollider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					float reach = a.radius + b.radius;
					// No Rigidbody is needed for a trigger message here, unlike Unity, and only
					// OnTriggerEnter is sent, never OnTriggerStay or OnTriggerExit.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
						&& (a.transform.position - b.transform.position).sqrMagnitude <= reach * reach)
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now.Except(touching).ToList())
			{
				TellEntered(a, b);
				TellEntered(b, a);
			}
			touching = now;
		}

		static void TellEntered(Collider self, Collider other)
		{
			foreach (MonoBehaviour script in self.GetComponents<MonoBehaviour>())
			{
				if (!script.destroyed && !other.destroyed)
				{
					Send(script, "OnTriggerEnter", other);
				}
			}
		}

		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy(original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			List<GameObject> tree = copy.Tree().ToList();
			foreach (GameObject part in tree)
			{
				part.live = true;
				objects.Add(part);
			}
			foreach (Component component in tree.SelectMany(part => part.components.ToArray()))
			{
				Send(component, "Awake");
			}
			return copy;
		}

		/// <summary>Fresh components with their public fields copied, and the children copied too.</summary>
		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name, false);
			copy.tag = original.tag;
			copy.transform.position = original.transform.position;
			copy.transform.parent = parent;
			foreach (Component component in original.components)
			{
				Component target = component is Transform ? copy.transform : copy.Add(component.GetType(), false);
				// Only public fields are copied, and references to objects inside the copied tree
				// still point at the originals, while Unity also copies serialized private fields
				// and remaps such references to the copies.
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(target, field.GetValue(component));
				}
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		internal static void Remove(GameObject gameObject)
		{
			foreach (GameObject part in gameObject.Tree().ToList())
			{
				part.destroyed = true;
				objects.Remove(part);
				part.components.ForEach(component => component.destroyed = true);
			}
			gameObject.transform.parent = null;
		}

		internal static void Schedule(Object owner, float delay, float repeat, Action action, bool coroutine = false)
		{
			timers.Add(new Timer { owner = owner, due = Time.time + delay, repeat = repeat, frame = frame, action = action, coroutine = coroutine });
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float delay, float repeat)
		{
			if (Method(owner.GetType(), methodName, Type.EmptyTypes) == null)
			{
				Debug.LogError(owner.GetType().Name + " has no method " + methodName + " to invoke.");
				return;
			}
			Schedule(owner, delay, repeat, () => Send(owner, methodName));
		}

		/// <summary>Runs the routine to its next yield; WaitForSeconds or null (the next frame).</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				// Any yield other than WaitForSeconds waits one frame, so a yielded nested
				// coroutine is not waited for as Unity would.
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Schedule(owner, wait == null ? 0 : wait.seconds, 0, () => Resume(owner, routine), true);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			timers.RemoveAll(timer => timer.owner == owner && timer.coroutine);
		}

		/// <summary>Calls the named message if the target has it, private or public.</summary>
		internal static void Send(Component target, string message, params Collider[] args)
		{
			Type[] types = args.Length == 0 ? Type.EmptyTypes : new[] { typeof(Collider) };
			Method(target.GetType(), message, types)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static MethodInfo Method(Type type, string name, Type[] types)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (; type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(name, flags, null, types, null);
				if (method != null)
				{
					return method;
				}
			}
			return null;
		}
	}
}
