// Stand-in for the Unity engine, which can't be had here: only the types and members that the game's scripts
// and the example host use, and Engine, the plain frame loop that runs the scripts the way Unity does.
// No rendering and no real physics: bodies move by their velocity, and boxes that begin to touch collide.
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new();
		public static string loadedLevel, nextLevel;
		internal static double time;
		internal static List<(double when, float repeat, MonoBehaviour script, string method)> invokes = new();
		internal static Dictionary<GameObject, double> destroys = new();

		public static void Load(string level)
		{
			objects.Clear(); invokes.Clear(); destroys.Clear();
			loadedLevel = level; nextLevel = null;
		}

		// One frame of 1/60 s of game time.
		public static void Step()
		{
			float dt = Time.timeScale / 60f;
			time += dt;
			var scene = objects.Where(o => o.activeSelf).ToList();
			var scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			// Only Start, Update, OnCollisionEnter2D and invoked methods are ever sent here; Unity
			// also sends Awake, OnEnable, FixedUpdate and other messages.
			foreach (var s in scripts.Where(s => !s.started)) { s.started = true; s.Send("Start"); }
			foreach (var o in scene)
				if (o.GetComponent<Rigidbody2D>() is Rigidbody2D rb) o.transform.position += (Vector3)rb.velocity * dt;
			var boxes = scene.Where(o => o.GetComponent<BoxCollider2D>() != null).ToList();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					GameObject a = boxes[i], b = boxes[j];
					Vector2 sa = a.GetComponent<BoxCollider2D>().size, sb = b.GetComponent<BoxCollider2D>().size;
					Vector3 pa = a.transform.position, pb = b.transform.position;
					// Boxes are compared unrotated and centred on the object, whereas Unity's
					// BoxCollider2D turns with the transform and can have an offset.
					if ((a.GetComponent<Rigidbody2D>() ?? b.GetComponent<Rigidbody2D>()) == null
						|| Math.Abs(pa.x - pb.x) * 2 >= sa.x + sb.x || Math.Abs(pa.y - pb.y) * 2 >= sa.y + sb.y)
						a.touching.Remove(b);
					else if (a.touching.Add(b))
					{
						foreach (var s in a.components.OfType<MonoBehaviour>()) s.Send("OnCollisionEnter2D", new Collision2D { gameObject = b });
						foreach (var s in b.components.OfType<MonoBehaviour>()) s.Send("OnCollisionEnter2D", new Collision2D { gameObject = a });
					}
				}
			foreach (var s in scripts) s.Send("Update");
			foreach (var i in invokes.Where(i => i.when <= time).ToList())
			{
				invokes.Remove(i);
				if (!objects.Contains(i.script.gameObject)) continue;
				if (i.repeat > 0) invokes.Add((i.when + i.repeat, i.repeat, i.script, i.method));
				i.script.Send(i.method);
			}
			foreach (var d in destroys.Where(d => d.Value <= time).ToList()) { objects.Remove(d.Key); destroys.Remove(d.Key); }
			Input.keysDown.Clear(); Input.keysUp.Clear();
		}
	}

	public class Object
	{
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The copy is always active, whereas Unity's clone keeps the active state of the
			// original.
			var o = new GameObject(original.name + "(Clone)") { tag = original.tag };
			o.components = original.components.Select(c => c.Copy(o)).ToList();
			o.transform.position = position;
			o.transform.rotation = rotation;
			return o;
		}

		public static void Destroy(GameObject obj, float t = 0)
		{
			double when = Engine.time + t;
			Engine.destroys[obj] = Engine.destroys.TryGetValue(obj, out var d) ? Math.Min(d, when) : when;
		}
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new();
		internal HashSet<GameObject> touching = new();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		/// <summary>
		/// This only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts
		/// when the state changes.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Copy(GameObject o)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = o;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add((Engine.time + time, repeatRate, this, methodName));

		// Unity calls a script's message methods by name, public or not, and logs what they throw.
		internal void Send(string message, params object[] args)
		{
			try { GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException.GetType().Name + " in " + GetType().Name + "." + message); }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 right => new(MathF.Cos(rotation.eulerAngles.z * MathF.PI / 180), MathF.Sin(rotation.eulerAngles.z * MathF.PI / 180), 0);
	}

	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class BoxCollider2D : Component { public Vector2 size = new(1, 1); }
	public class Collision2D { public GameObject gameObject; }

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	}

	// Only the rotation about z that a 2D game uses.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
		public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(x, y, z) };
	}

	public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }
	public static class Time { public static float timeScale = 1; }
	public static class Application { public static void LoadLevel(string name) => Engine.nextLevel = name; }
	public static class Random { static readonly System.Random random = new(); public static int Range(int min, int max) => random.Next(min, max); }
	public enum KeyCode { W, LeftArrow, RightArrow }

	public static class Input
	{
		public static HashSet<KeyCode> keysDown = new(), keysUp = new();
		public static Dictionary<string, float> axes = new();
		/// <summary>
		/// An axis that was never set gives 0 here, whereas Unity throws an ArgumentException for
		/// an axis not set up in its Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
}
