/*
 * Stands in for Unity's object model: Object, GameObject, Component, Transform and MonoBehaviour.
 * A new GameObject joins the loaded scene; Instantiate copies an object with its children and the
 * field values of its components; Destroy takes effect at the end of the frame (see Player).
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string ownName;

		public virtual string name {
			get { return ownName; }
			set { ownName = value; }
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, copies);
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					// The copy's fields point at the copy's own objects where the original's pointed at its own.
					for (System.Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType) {
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = field.GetValue(pair.Key);
							Object own = value as Object;
							if (own != null && copies.ContainsKey(own)) {
								value = copies[own];
							}
							// Every instance field is copied here, private ones included. Unity's
							// Instantiate copies only serialized fields, so there a private
							// unserialized field starts at its default.
							field.SetValue(pair.Value, value);
						}
					}
				}
			}
			foreach (Object component in copies.Values) {
				if (component is MonoBehaviour) {
					Player.Send((Component)component, "Awake");
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		private static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components) {
				if (!(component is Transform)) {
					Component added = (Component)System.Activator.CreateInstance(component.GetType());
					added.gameObject = copy;
					copy.components.Add(added);
					copies[component] = added;
				}
			}
			foreach (Transform child in original.transform) {
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed here, and a Component argument throws
			// InvalidCastException. Unity's Destroy removes just that component.
			Player.destroying.Add((GameObject)obj);
		}

		// What the host lists: the scene's objects, or their components, of type T.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in Player.scene) {
				if (gameObject is T) {
					found.Add((T)(Object)gameObject);
				}
				foreach (Component component in gameObject.components) {
					if (component is T) {
						found.Add((T)(Object)component);
					}
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Player.scene.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public static GameObject Find(string name)
		{
			// Matches the exact name only and returns the first match in Player.scene order.
			// Unity's Find also accepts a path with "/" and finds only active objects.
			return Player.scene.Find(gameObject => gameObject.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Player.Send(component, "Awake");
			return component;
		}

		// Calls the named method on every script of this object, as a UI button's click does.
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray()) {
				Player.Send(component, methodName);
			}
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	// A child's position and rotation follow its parent's; the parent's scale does not reach it.
	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Vector3 position {
			// In Unity, the parent's scale also multiplies localPosition before the rotation is
			// applied.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the local position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				// Unity's parent setter keeps the world position and rotation instead and changes
				// the local ones.
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			System.Console.Error.WriteLine(message);
		}

		public void Invoke(string methodName, float time)
		{
			Player.invocations.Add(new Player.Invocation { target = this, methodName = methodName, due = Time.time + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Player.invocations.Add(new Player.Invocation { target = this, methodName = methodName, due = Time.time + time, repeatRate = repeatRate });
		}
	}
}
