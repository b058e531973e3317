// Stand-in for the Unity engine (UnityEngine), not the engine itself: scene objects and their
// components. A destroyed object compares equal to null, as in Unity. Scripts get their messages
// from Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o == null ? destroyed : o is Object ob && this == ob; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy(original is Component c ? c.gameObject : (GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj != null) Engine.destroys.Add((obj, Time.time + t)); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0); }
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		// As in Unity, an asset (here a prefab, an object outside the scene) is destroyed only when allowed.
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (allowDestroyingAssets || Engine.InScene(obj)) Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : (GameObject)obj;
			go.transform.root.gameObject.keep = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType).ToArray<Object>()).ToList();
			var array = (Object[])System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < array.Length; i++) array[i] = found[i];
			return array;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		public Component[] GetComponentsInChildren(Type type)
		{
			// Children are searched whether active or not; Unity's GetComponentsInChildren(Type)
			// leaves out components on inactive objects unless includeInactive is true.
			return GetComponents(type).Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren(type))).ToArray();
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }

		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time, Engine.frame)); }
		public static void print(object message) { Engine.Log(message); }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal int yieldFrame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component
	{
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
			set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = (parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value).normalized; }
		}

		public void Rotate(float x, float y, float z) { localRotation = (localRotation * Quaternion.Euler(x, y, z)).normalized; }
		public void Rotate(Vector3 euler) { Rotate(euler.x, euler.y, euler.z); }

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray()) child.parent = null;
		}
	}

	/// <summary>A box: center and size in world units at the object's position, rotation ignored.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public bool enabled = true;

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class CharacterController : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>
		/// The velocity changes at once here; in Unity, AddForce with the default force mode takes
		/// effect during the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, pitch = 1;
		float startedAt = -1;

		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1; }

		public bool isPlaying
		{
			// Pitch is ignored, so a clip at pitch 0.4 still stops after clip.length seconds; in
			// Unity a lower pitch makes the clip play for longer.
			get { return startedAt >= 0 && clip != null && (loop || Time.time - startedAt < clip.length); }
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public string clip = "";

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name creates a new state here; Unity's Animation indexer gives null
				// for a name with no clip.
				if (!states.ContainsKey(name)) states[name] = new AnimationState { name = name };
				return states[name];
			}
		}

		public bool Play() { return Play(clip); }
		/// <summary>
		/// Play always returns true and only records the name, so IsPlaying stays true until
		/// another Play whatever the wrap mode; Unity returns false when no such clip exists and
		/// ends a Once animation when it finishes.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float farClipPlane = 1000;

		public static Camera main
		{
			get { return (Camera)Engine.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float tanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			var local = new Vector3((p.x / Screen.width * 2 - 1) * tanHalf * aspect, (p.y / Screen.height * 2 - 1) * tanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / local.z / tanHalf / aspect + 1) / 2 * Screen.width, (local.y / local.z / tanHalf + 1) / 2 * Screen.height, local.z);
		}
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public int passCount = 1;
		/// <summary>
		/// The pass is ignored and nothing is set up before true is returned; Unity activates that
		/// shader pass for rendering.
		/// </summary>
		public bool SetPass(int pass) { return true; }
	}

	public class Mesh : Object
	{
		public int[] triangles = new int[0];
		public int vertexCount;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	/// <summary>heights[z, x] in world units, one sample per unit from the terrain's position.</summary>
	public class TerrainData : Object
	{
		public float[,] heights = new float[1, 1];

		public float GetHeight(int x, int y)
		{
			return heights[Math.Clamp(y, 0, heights.GetLength(0) - 1), Math.Clamp(x, 0, heights.GetLength(1) - 1)];
		}
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;

		public float SampleHeight(Vector3 p)
		{
			Vector3 o = transform.position;
			// The offset is truncated to a single sample, which GetHeight clamps at the edges;
			// Unity's SampleHeight interpolates between samples.
			return terrainData.GetHeight((int)(p.x - o.x), (int)(p.z - o.z));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
