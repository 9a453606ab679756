/*
 * Stands in for Unity's built-in components and assets: rendering, light, physics, camera,
 * navigation and audio. Nothing is drawn and nothing is heard: a sound writes its clip's name to
 * standard error. Textures, materials and clips are placeholders that carry a name.
 */
namespace UnityEngine
{
	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public void SetColor(string propertyName, Color color) { }
		public void SetTexture(string propertyName, Texture texture) { }
		public void SetTextureScale(string propertyName, Vector2 scale) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
		public void SetWidth(float start, float end) { }
	}

	public class Light : Component
	{
		public bool enabled = true;
		public Color color = Color.white;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
	}

	public class Collision
	{
		public ContactPoint[] contacts;

		internal Collision(Collider other)
		{
			contacts = new ContactPoint[] { new ContactPoint { otherCollider = other } };
		}
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	// A 60 degree perspective, looking along the camera's rotation.
	public class Camera : Component
	{
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float slope = (float)System.Math.Tan(System.Math.PI / 6);
			float across = (2 * position.x / Screen.width - 1) * slope * Screen.width / Screen.height;
			float upward = (2 * position.y / Screen.height - 1) * slope;
			return transform.position + transform.rotation * new Vector3(across * position.z, upward * position.z, position.z);
		}
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	// Walks straight to its destination at a fixed speed.
	public class NavMeshAgent : Component
	{
		private Vector3 destination;
		private bool walking;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			walking = true;
			return true;
		}

		// Nothing stops an agent here, so there is nothing to resume.
		public void Resume() { }

		internal void Walk()
		{
			if (walking) {
				float step = 3.5f * Time.deltaTime;
				walking = Vector3.Distance(transform.position, destination) > step;
				transform.position = walking ? transform.position + (destination - transform.position).normalized * step : destination;
			}
		}
	}

	public class NavMeshObstacle : Component
	{
		public bool carving;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public float panLevel;
		public float pan;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip sound)
		{
			System.Console.Error.WriteLine("sound: " + (sound == null ? "none" : sound.name));
		}
	}
}
