// Stand-in for Unity's built-in components and services (UnityEngine): physics, animation, audio,
// rendering, cameras, canvas groups and input. They keep their values; audio prints what would be
// heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, VelocityChange }

	public class Rigidbody : Component
	{
		/// <summary>
		/// Velocity and angularVelocity are only stored. Nothing in this stub moves the transform
		/// by them or applies gravity, unlike Unity, whose physics step integrates both.
		/// </summary>
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;

		static Vector3 Change(Vector3 f, ForceMode mode, float mass)
		{
			return mode == ForceMode.Force ? f * Time.fixedDeltaTime / mass : f;
		}
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += Change(force, mode, mass); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
		/// <summary>
		/// Torque is divided by mass alone here, whereas Unity scales it by the body's inertia
		/// tensor.
		/// </summary>
		public void AddTorque(float x, float y, float z, ForceMode mode) { if (!isKinematic) angularVelocity += Change(new Vector3(x, y, z), mode, mass); }
		/// <summary>Moves take effect at the physics step, so of two moves in one step the later
		/// one counts.</summary>
		public void MovePosition(Vector3 position) { movePosition = position; Engine.moved.Add(this); }
		public void MoveRotation(Quaternion rotation) { moveRotation = rotation; Engine.moved.Add(this); }
		Vector3? movePosition;
		Quaternion? moveRotation;
		internal void ApplyMoves()
		{
			if (destroyed) return;
			if (movePosition.HasValue) transform.position = movePosition.Value;
			if (moveRotation.HasValue) transform.rotation = moveRotation.Value;
			movePosition = null;
			moveRotation = null;
		}
	}

	public class ConstantForce : Behaviour { public Vector3 force; }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class MeshCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider otherCollider;
		internal ContactPoint(Vector3 point, Collider other) { this.point = point; otherCollider = other; }
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		public ContactPoint[] contacts { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		internal Collision(Collider other, Vector3 relative, ContactPoint contact)
		{
			collider = other; relativeVelocity = relative; contacts = new[] { contact };
		}
	}

	public struct RaycastHit { public Collider collider; }

	public static class Physics
	{
		internal static readonly HashSet<int> ignored = new HashSet<int>();

		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Collider c in go.GetComponents<Collider>())
						if (c.enabled) yield return c;
		}

		/// <summary>The colliders whose objects stand within the radius of the centre.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			// Only the object's position is measured against the radius, unlike Unity, which tests
			// each collider's shape. A large collider whose centre lies beyond the radius is
			// therefore missed.
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders())
				if (Vector3.Distance(c.transform.position, position) <= radius) found.Add(c);
			return found.ToArray();
		}

		/// <summary>The nearest collider whose object lies within half a unit of the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				// The ray here acts as an endless half-unit tube around object positions, unlike
				// Unity, which hits collider surfaces. A hit depends on where the object stands,
				// not on its shape or size.
				float along = Vector3.Dot(c.transform.position - ray.origin, ray.direction);
				Vector3 nearest = ray.origin + ray.direction * along;
				if (along >= 0 && along < best && Vector3.Distance(nearest, c.transform.position) <= 0.5f)
				{
					best = along;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			int key = a.GetHashCode() ^ b.GetHashCode();
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which stops all contacts between the two
		/// layers.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2) { }
	}

	/// <summary>Keeps its parameters; there are no clips to play.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
		/// <summary>A trigger stays set until the state machine would use it.</summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		internal override void OnCloned() { parameters = new Dictionary<string, object>(parameters); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Keeps clip, mute, volume and playing state; prints a line for each sound a player
	/// would hear.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public float volume = 1;
		/// <summary>
		/// Stays true until Stop, since no clip ever runs out here; in Unity it turns false when a
		/// clip that does not loop ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		void Hear(AudioClip sound)
		{
			if (!mute && volume > 0 && enabled && gameObject.activeInHierarchy)
				Engine.Report("sound: " + (sound != null ? sound.name : "(no clip)") + " on " + name);
		}
		public void Play() { if (!enabled) return; isPlaying = true; Hear(clip); }
		public void PlayOneShot(AudioClip sound) { Hear(sound); }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public enum TextureFormat { RGB24 }

	/// <summary>A blank image of the given size; encoded as a real PNG file.</summary>
	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>There is no rendered frame to read, so the pixels stay blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			System.IO.MemoryStream raw = new System.IO.MemoryStream();
			using (System.IO.Compression.ZLibStream z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			System.IO.MemoryStream png = new System.IO.MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header, width);
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8; header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(System.IO.Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(head, data.Length);
			System.Text.Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in System.Linq.Enumerable.Concat(System.Linq.Enumerable.Skip(head, 4), data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] tail = new byte[4];
			System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(tail, ~crc);
			s.Write(tail, 0, 4);
		}
	}

	/// <summary>An effect that lives for its duration after it is made.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 5;
		float born = Time.time;
		/// <summary>
		/// Alive only by the time since creation or cloning. Unity answers by whether the system is
		/// still emitting or has particles left, so a looping system stays alive there.
		/// </summary>
		public bool IsAlive() { return Time.time - born < duration; }
		internal override void OnCloned() { born = Time.time; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class Canvas : Behaviour { public Camera worldCamera; }

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Reads what the host sets: a tap is a touch and mouse press for one frame and its
	/// release the next; a key is down for one frame.</summary>
	public static class Input
	{
		internal class Frame { public Vector3 pointer; public TouchPhase? touch; public string key; }
		internal static readonly Queue<Frame> queue = new Queue<Frame>();
		static Frame current = new Frame();

		public static void Tap(float x, float y)
		{
			Vector3 p = new Vector3(x, y, 0);
			queue.Enqueue(new Frame { pointer = p, touch = TouchPhase.Began });
			queue.Enqueue(new Frame { pointer = p, touch = TouchPhase.Ended });
		}
		public static void PressKey(string key) { queue.Enqueue(new Frame { key = key }); }

		internal static void BeginFrame() { current = queue.Count > 0 ? queue.Dequeue() : new Frame(); }
		internal static void EndFrame() { current = new Frame(); }

		public static Vector3 mousePosition { get { return current.pointer; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && current.touch == TouchPhase.Began; }
		public static bool GetKeyDown(string name) { return current.key == name; }
		public static int touchCount { get { return current.touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
			return new Touch { position = new Vector2(current.pointer.x, current.pointer.y), phase = current.touch.Value };
		}
	}
}
