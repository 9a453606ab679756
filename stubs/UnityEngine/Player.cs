/*
 * Stands in for Unity's player loop, scene loading, Time, Application and Resources. The host
 * registers its scene builders and resources, loads a scene and calls Player.Frame: Start once,
 * a minimal physics step, Update, LateUpdate, the due Invoke calls, OnGUI, then the destroys and
 * the scene load asked for during the frame. As in Unity, an object's Start comes before its first
 * physics step, and the step before Update. A frame lasts 1/60 s, scaled by Time.timeScale.
 * Physics: a Rigidbody that is not kinematic moves by its velocity, a NavMeshAgent walks to its
 * destination, and two enabled box colliders (position and localScale) that start to overlap, one
 * of them with a Rigidbody, get OnTriggerEnter or OnCollisionEnter. No push-back, no gravity.
 */
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static bool quit;

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static List<Invocation> invocations = new List<Invocation>();
		internal static string levelToLoad;
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		private static Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

		internal class Invocation
		{
			public MonoBehaviour target;
			public string methodName;
			public float due;
			public float repeatRate;
		}

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in scene) {
				foreach (Component component in gameObject.components) {
					if (component is MonoBehaviour) {
						behaviours.Add((MonoBehaviour)component);
					}
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			Physics();
			foreach (MonoBehaviour behaviour in behaviours) {
				Send(behaviour, "Update");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				Send(behaviour, "LateUpdate");
			}
			foreach (Invocation invocation in invocations.ToArray()) {
				while (invocation.due <= Time.time && !invocation.target.gameObject.destroyed) {
					Send(invocation.target, invocation.methodName);
					if (invocation.repeatRate <= 0) {
						invocations.Remove(invocation);
						break;
					}
					invocation.due += invocation.repeatRate;
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				Send(behaviour, "OnGUI");
			}
			EndOfFrame();
		}

		private static void Physics()
		{
			List<Collider> colliders = new List<Collider>();
			List<int> moving = new List<int>();
			foreach (GameObject gameObject in scene.ToArray()) {
				Rigidbody body = gameObject.rigidbody;
				if (body != null && !body.isKinematic) {
					gameObject.transform.position = gameObject.transform.position + body.velocity * Time.deltaTime;
				}
				NavMeshAgent agent = gameObject.GetComponent<NavMeshAgent>();
				if (agent != null) {
					agent.Walk();
				}
				Collider collider = gameObject.collider;
				if (collider != null && collider.enabled) {
					if (body != null) {
						moving.Add(colliders.Count);
					}
					colliders.Add(collider);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (int first in moving) {
				for (int second = 0; second < colliders.Count; second++) {
					// A pair of two moving colliders is looked at once, from the first of the two.
					bool counted = second <= first && moving.Contains(second);
					if (!counted && Overlap(colliders[first], colliders[second])) {
						now.Add((colliders[first], colliders[second]));
						if (!touching.Contains((colliders[first], colliders[second]))) {
							Contact(colliders[first], colliders[second]);
						}
					}
				}
			}
			touching = now;
		}

		private static bool Overlap(Collider first, Collider second)
		{
			Vector3 distance = first.transform.position - second.transform.position;
			Vector3 reach = (first.transform.localScale + second.transform.localScale) / 2;
			return System.Math.Abs(distance.x) < System.Math.Abs(reach.x) && System.Math.Abs(distance.y) < System.Math.Abs(reach.y)
				&& System.Math.Abs(distance.z) < System.Math.Abs(reach.z);
		}

		private static void Contact(Collider first, Collider second)
		{
			bool trigger = first.isTrigger || second.isTrigger;
			foreach (Component component in first.gameObject.components.ToArray()) {
				Send(component, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)second : new Collision(second));
			}
			foreach (Component component in second.gameObject.components.ToArray()) {
				Send(component, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)first : new Collision(first));
			}
		}

		private static void EndOfFrame()
		{
			while (destroying.Count > 0) {
				GameObject gameObject = destroying[0];
				destroying.RemoveAt(0);
				if (!gameObject.destroyed) {
					gameObject.destroyed = true;
					scene.Remove(gameObject);
					foreach (Transform child in gameObject.transform) {
						destroying.Add(child.gameObject);
					}
					foreach (Component component in gameObject.components.ToArray()) {
						Send(component, "OnDestroy");
					}
				}
			}
			invocations.RemoveAll(invocation => invocation.target.gameObject.destroyed);
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				destroying.AddRange(scene);
				EndOfFrame();
				invocations.Clear();
				touching.Clear();
				scenes[level]();
			}
		}

		// Unity's messages: methods found by name, private or public, with as many parameters as given.
		internal static void Send(Component component, string methodName, params object[] parameters)
		{
			System.Type type = component.GetType();
			MethodInfo method;
			if (!messages.TryGetValue((type, methodName), out method)) {
				for (System.Type owner = type; method == null && owner != typeof(Component); owner = owner.BaseType) {
					foreach (MethodInfo candidate in owner.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (candidate.Name == methodName && candidate.GetParameters().Length == parameters.Length) {
							method = candidate;
						}
					}
				}
				messages[(type, methodName)] = method;
			}
			if (method != null) {
				try {
					method.Invoke(component, parameters);
				} catch (TargetInvocationException error) {
					// As in Unity, a script's exception is logged and the frame goes on.
					System.Console.Error.WriteLine(error.InnerException);
				}
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Player.levelToLoad = name;
		}

		// As Unity does on quitting, the PlayerPrefs are written.
		public static void Quit()
		{
			PlayerPrefs.Save();
			Player.quit = true;
		}
	}

	public static class Resources
	{
		private static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			assets.TryGetValue(path, out asset);
			return asset;
		}

		// A GameObject registered here leaves the scene and becomes a prefab.
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
			GameObject prefab = asset as GameObject;
			if (prefab != null) {
				Leave(prefab);
			}
		}

		private static void Leave(GameObject prefab)
		{
			Player.scene.Remove(prefab);
			foreach (Transform child in prefab.transform) {
				Leave(child.gameObject);
			}
		}
	}
}
