// Stand-in for the Unity engine: the members the scripts call, and a frame step for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public float magnitude => MathF.Sqrt (Dot (this, this));
		/// <summary>
		/// The zero vector gives NaN here, where Unity returns zero.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);
		public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public record struct Color (float r, float g, float b)
	{
		public static Color grey => new (0.5f, 0.5f, 0.5f);
		public static Color white => new (1, 1, 1);
	}

	public class Transform
	{
		public Vector3 position, forward;
	}

	public class GameObject
	{
		public string name, tag = "Untagged";
		public Transform transform = new ();
		public bool activeSelf = true;
		internal List<Component> components = new ();

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => GetComponents<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component, new ()
		{
			// No Awake or OnEnable runs here, unlike Unity; Start waits for the next Engine.Step.
			components.Add (new T { gameObject = this });
			return (T)components.Last ();
		}

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine (IEnumerator routine) => Engine.Resume (routine);
	}

	public class Collider : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public string state;
		/// <summary>
		/// Only records the name, where Unity would start the animation.
		/// </summary>
		public void Play (string state) => this.state = state;
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool walking;

		public void SetDestination (Vector3 target) => (destination, walking) = (target, true);

		public void Stop () => walking = false;

		internal void Walk (float deltaTime)
		{
			var way = destination - transform.position;
			if (walking)
				transform.position = way.magnitude <= speed * deltaTime ? destination : transform.position + way.normalized * (speed * deltaTime);
		}
	}

	public record WaitForSeconds (float seconds);

	public class WaitForEndOfFrame
	{
	}

	public static class Random
	{
		static readonly System.Random random = new ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void DrawRay (Vector3 start, Vector3 direction) { }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>
		/// Ignores level and only flags a rebuild for the next Step, where Unity loads that level
		/// index.
		/// </summary>
		public static void LoadLevel (int level) => Engine.reload = true;
	}

	public record struct Ray (Vector3 origin, Vector3 direction);

	public record struct RaycastHit (Collider collider);

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			var direction = ray.direction.normalized;
			float Along (Collider c) => Vector3.Dot (c.transform.position - ray.origin, direction);
			// Hits only colliders whose object position lies within 0.5 of the ray, where Unity
			// tests collider shapes.
			hit = new RaycastHit (Engine.Active<Collider> ().Where (c => Along (c) >= 0 && Along (c) <= maxDistance
				&& (c.transform.position - ray.origin - direction * Along (c)).magnitude <= 0.5f).MinBy (Along));
			return hit.collider != null;
		}
	}

	public static class Engine
	{
		public static Action loader;
		public static float time;
		internal static bool reload;
		internal static List<GameObject> objects = new ();
		static List<(IEnumerator routine, float at)> routines = new ();
		static HashSet<(Collider, Collider)> touching = new ();

		public static void Load ()
		{
			objects.Clear ();
			routines.Clear ();
			reload = false;
			loader ();
		}

		public static void Step (float deltaTime)
		{
			if (reload)
				Load ();
			time += deltaTime;
			var behaviours = Active<MonoBehaviour> ();
			foreach (var behaviour in behaviours.Where (b => !b.started))
			{
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (var agent in Active<NavMeshAgent> ())
				agent.Walk (deltaTime);
			var colliders = Active<Collider> ();
			var now = new HashSet<(Collider, Collider)> ();
			foreach (var a in colliders)
				foreach (var b in colliders)
					if (a != b && (a.transform.position - b.transform.position).magnitude < 1)
					{
						now.Add ((a, b));
						foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour> ())
							Call (behaviour, touching.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter", b);
					}
			touching = now;
			foreach (var behaviour in behaviours.Where (b => b.enabled))
				Call (behaviour, "Update");
			foreach (var entry in routines.Where (r => r.at <= time).ToList ())
			{
				routines.Remove (entry);
				Resume (entry.routine);
			}
		}

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		internal static List<T> Active<T> () where T : Behaviour => objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<T> ().Where (b => b.enabled).ToList ();

		static void Call (MonoBehaviour behaviour, string method, params object[] arguments) =>
			behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (behaviour, arguments);
	}
}

namespace UnityEngine.UI
{
	public class RawImage : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
	}
}
