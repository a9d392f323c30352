// Stand-in for Unity's engine (UnityEngine). It is not Unity: it holds the members that the game's
// scripts use, and the host's few members that the start and the tests need (scene builders, one
// frame, input). There is one scene, a list of objects; a frame sends the scripts' messages by name
// and then carries out the frame's destroys. Nothing is drawn: the start shows the labels' text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		// Only GameObjects are cloned: the copy joins the scene with a copy of each component.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject) original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				copy.Attach(component.Clone());
			}

			return copy;
		}

		// The object stays in the scene, found and hit by rays, until the end of the frame.
		public static void Destroy(Object obj)
		{
			GameObject.doomed.Add((GameObject) obj);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform) AddComponent(typeof(Transform));
			scene.Add(this);
		}

		// Host side: a prefab is kept out of the scene, so that only its clones are found.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			scene.Remove(prefab);
			return prefab;
		}

		public Component AddComponent(Type type)
		{
			return Attach((Component) Activator.CreateInstance(type));
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Call(methodName, value);
			}
		}

		internal static IEnumerable<GameObject> Active()
		{
			return scene.Where(o => o.active);
		}

		public static GameObject Find(string name)
		{
			return Active().FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Active().FirstOrDefault(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Active().Where(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public GUIText guiText
		{
			get { return (GUIText) GetComponent(typeof(GUIText)); }
		}

		public Renderer renderer
		{
			get { return (Renderer) GetComponent(typeof(Renderer)); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		internal virtual Component Clone()
		{
			return (Component) MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public string tag
		{
			get { return gameObject.tag; }
		}

		// Objects here never turn, so a local direction is the world direction.
		public Vector3 TransformDirection(Vector3 direction)
		{
			return direction;
		}
	}

	public class MonoBehaviour : Component
	{
		private static Dictionary<string, MethodInfo> receivers = new Dictionary<string, MethodInfo>();
		internal bool started;

		public virtual void Start()
		{
		}

		public virtual void Update()
		{
		}

		public virtual void FixedUpdate()
		{
		}

		public virtual void Main()
		{
		}

		// Unity sends its messages by name, so a script's own Update is found even where it hides
		// this class's. An exception is written to standard error and the caller goes on.
		internal void Call(string message, object value = null)
		{
			string key = GetType().FullName + "." + message;
			if (!receivers.TryGetValue(key, out MethodInfo method))
			{
				method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				receivers[key] = method = method == null || method.DeclaringType == typeof(MonoBehaviour) ? null : method;
			}

			try
			{
				method?.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] {value});
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1);
		public Texture2D mainTexture;
	}

	public class Texture2D : Object
	{
	}

	public class GUIText : Component
	{
		public string text;
		public Material material = new Material();
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		// Each clone gets a material of its own, so that fading one leaves the others.
		internal override Component Clone()
		{
			Renderer copy = (Renderer) base.Clone();
			copy.material = new Material {color = material.color, mainTexture = material.mainTexture};
			return copy;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		internal float this[int axis]
		{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set
			{
				if (axis == 0) x = value;
				else if (axis == 1) y = value;
				else z = value;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float) Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red
		{
			get { return new Color(1, 0, 0); }
		}

		public static Color green
		{
			get { return new Color(0, 1, 0); }
		}

		public static Color blue
		{
			get { return new Color(0, 0, 1); }
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime
		{
			get { return 0.02f; }
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		// Both bounds are in.
		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.Next(0, 16777217) / 16777216f;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		private static Dictionary<string, float> axes = new Dictionary<string, float>();
		private static HashSet<string> buttons = new HashSet<string>();
		private static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetButton(string buttonName)
		{
			return buttons.Contains(buttonName);
		}

		// Host side: the start's keyboard and the tests press and release these.
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) keys.Add(key);
			else keys.Remove(key);
		}

		public static void SetButton(string buttonName, bool down)
		{
			if (down) buttons.Add(buttonName);
			else buttons.Remove(buttonName);
		}
	}

	public static class Application
	{
		private static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		// Host side: set by Quit; the start's loop ends on it.
		public static bool hasQuit;

		// Host side: the start registers the builder of each scene.
		public static void RegisterLevel(int index, Action build)
		{
			levels[index] = build;
		}

		public static void LoadLevel(int index)
		{
			foreach (GameObject obj in GameObject.scene)
			{
				obj.destroyed = true;
			}

			GameObject.scene.Clear();
			GameObject.doomed.Clear();
			levels[index]();
		}

		public static void Quit()
		{
			hasQuit = true;
		}

		// Host side: one frame. Start once for each behaviour not yet started, then FixedUpdate, the
		// physics step, Update, then the frame's destroys; the clock moves on by deltaTime.
		public static void RunFrame()
		{
			List<MonoBehaviour> behaviours = GameObject.Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Running(b)))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}

			Send(behaviours, "FixedUpdate");
			Physics.Step();
			Send(behaviours, "Update");

			foreach (GameObject obj in GameObject.doomed)
			{
				obj.destroyed = true;
				GameObject.scene.Remove(obj);
			}

			GameObject.doomed.Clear();
			Time.time += Time.deltaTime;
		}

		private static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours.Where(Running))
			{
				behaviour.Call(message);
			}
		}

		private static bool Running(MonoBehaviour behaviour)
		{
			return !behaviour.gameObject.destroyed && behaviour.gameObject.active;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		// There is no renderer, so a ray is drawn nowhere.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Resources
	{
		// One texture, named after its file, for each file in Resources/<path> beside the program.
		public static Object[] LoadAll(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists(folder))
			{
				return new Object[0];
			}

			return Directory.GetFiles(folder).OrderBy(f => f).Select(f => new Texture2D {name = Path.GetFileNameWithoutExtension(f)}).ToArray<Object>();
		}
	}
}
