// Stand-in for the Unity engine (UnityEngine), not the engine itself: the frame loop that sends the
// scripts their messages by name, coroutines, Invoke, box-collider physics, input, level loading
// and the static engine classes (Time, Screen, Application, Input, Physics, settings). The host (the
// example, the tests) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
		internal static List<(MonoBehaviour owner, string method, float at, int frame)> invokes = new List<(MonoBehaviour, string, float, int)>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static List<string> levelNames = new List<string>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static List<GUIRecord> drawing = new List<GUIRecord>();
		internal static string pendingLevel;
		internal static int frame;

		/// <summary>Exceptions the scripts threw, in order; each was also written to stderr.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		/// <summary>What the GUI drew in the last frame.</summary>
		public static List<GUIRecord> gui = new List<GUIRecord>();
		public static bool quit;

		public static void Reset()
		{
			foreach (GameObject g in scene.ToList()) DestroyNow(g);
			destroys.Clear(); invokes.Clear(); coroutines.Clear(); touching.Clear();
			levelNames.Clear(); levels.Clear(); errors.Clear(); gui.Clear();
			pendingLevel = null; quit = false; frame = 0;
			Input.held.Clear(); Input.down.Clear(); Input.up.Clear();
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			Time.timeScale = 1;
			Screen.showCursor = true; Screen.lockCursor = false;
			GUI.skin = null; GUI.builtin = new GUISkin(); GUI.color = Color.white;
			AudioListener.volume = 1;
			QualitySettings.level = 3;
			RenderSettings.fog = false;
			Application.loadedLevelName = "";
		}

		public static void RegisterLevel(string name, Action build)
		{
			if (!levels.ContainsKey(name)) levelNames.Add(name);
			levels[name] = build;
		}

		/// <summary>Loads a level at once, as the engine does for the first scene.</summary>
		public static void LoadLevel(string name) { Load(name); }

		/// <summary>Takes an object out of the scene so that it serves only as an original for Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			scene.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void Press(KeyCode key) { Input.held.Add(key); Input.down.Add(key); }
		public static void Release(KeyCode key) { Input.held.Remove(key); Input.up.Add(key); }

		public static void Frames(int n)
		{
			for (int i = 0; i < n && !quit; i++) Frame();
		}

		public static void Frame()
		{
			AwakeAndStart();
			Each("FixedUpdate");
			PhysicsStep();
			Each("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (frame > c.yieldFrame && Time.time >= c.resumeAt - 1e-4f) Step(c);
			}
			foreach (var i in invokes.ToList())
			{
				if (frame <= i.frame || Time.time < i.at - 1e-4f) continue;
				invokes.Remove(i);
				if (i.owner != null) Call(i.owner, i.method);
			}
			Each("LateUpdate");
			drawing = new List<GUIRecord>();
			GUI.color = Color.white;
			GUILayout.Reset();
			Each("OnGUI");
			gui = drawing;
			foreach (var d in destroys.ToList())
			{
				if (d.at > Time.time + 1e-4f) continue;
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingLevel != null) Load(pendingLevel);
			Input.down.Clear();
			Input.up.Clear();
			frame++;
		}

		static List<MonoBehaviour> Behaviours() { return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void AwakeAndStart()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) continue;
					b.awoken = any = true;
					Call(b, "Awake");
					Call(b, "Main");
				}
				foreach (MonoBehaviour b in Behaviours())
				{
					if (!b.awoken || b.started || !Live(b)) continue;
					b.started = any = true;
					Call(b, "Start");
				}
			}
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Call(b, method);
		}

		internal static void Send(GameObject go, string method, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (Live(b)) Call(b, method, arg);
		}

		static void Call(MonoBehaviour b, string method, params object[] args)
		{
			var key = (b.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) return;
			try
			{
				if (m.Invoke(b, args) is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner) { coroutines.RemoveAll(c => ReferenceEquals(c.owner, owner)); }

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					coroutines.Remove(c);
					return;
				}
			}
			catch (Exception e)
			{
				Report(e);
				coroutines.Remove(c);
				return;
			}
			c.yieldFrame = frame;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		static void PhysicsStep()
		{
			// Each rigidbody moves by its velocity alone, with no gravity, drag or forces, unlike
			// Unity.
			foreach (Rigidbody rb in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				rb.transform.position += rb.velocity * Time.fixedDeltaTime;
			List<Collider> cols = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					// Contact here means overlapping axis-aligned bounds, where Unity tests the
					// colliders' real shapes.
					if (a.transform.root == b.transform.root || !a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					// OnControllerColliderHit goes out every frame the bounds overlap, whereas
					// Unity sends it only during CharacterController.Move.
					if (a is CharacterController && !b.isTrigger) Send(a.gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = b });
					if (b is CharacterController && !a.isTrigger) Send(b.gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = a });
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else if (a.rigidbody != null || b.rigidbody != null)
					{
						Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			// Pairs that stop overlapping just drop out of the set. This stub sends no
			// OnTriggerExit or OnCollisionExit, which Unity does.
			touching = now;
		}

		internal static List<Collider> Colliders()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		static void Load(string name)
		{
			pendingLevel = null;
			if (!levels.ContainsKey(name))
			{
				Report(new ArgumentException("Level '" + name + "' couldn't be loaded because it has not been registered."));
				return;
			}
			foreach (GameObject g in scene.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
			Application.loadedLevelName = name;
			Application.loadedLevel = levelNames.IndexOf(name);
			levels[name]();
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b)) Call(b, "OnLevelWasLoaded", Application.loadedLevel);
		}

		internal static bool InScene(Object obj) { return scene.Contains(obj is Component c ? c.gameObject : obj as GameObject); }

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in g.components) c.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				scene.Remove(g);
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, active = parent == null || original.active };
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)Activator.CreateInstance(c.GetType());
				clone.gameObject = copy;
				copy.components.Add(clone);
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (t != typeof(MonoBehaviour)) f.SetValue(clone, f.GetValue(c));
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Draw(string kind, Rect rect, string text) { drawing.Add(new GUIRecord { kind = kind, rect = rect, text = text }); }

		internal static void Report(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine("script error: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		internal static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		/// <summary>
		/// Time advances a fixed 0.02 s per frame, so WaitForSeconds(1) resumes after 50 frames.
		/// Unity measures real time.
		/// </summary>
		public static float time { get { return Engine.frame * 0.02f; } }
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float smoothDeltaTime { get { return 0.02f; } }
		/// <summary>
		/// Setting timeScale changes nothing here. In Unity it scales time and deltaTime, and 0
		/// pauses them.
		/// </summary>
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1920 by 1080 screen, whereas Unity reports the real size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static bool showCursor = true;
		public static bool lockCursor;
	}

	public enum RuntimePlatform { LinuxPlayer, OSXDashboardPlayer, OSXWebPlayer, WindowsWebPlayer }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static string dataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Data");
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string absoluteURL { get { return ""; } }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// OpenURL only writes the address to stderr, whereas Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
	}

	public enum KeyCode
	{
		None, Escape, Tab, Space, Return, Backspace, LeftShift, LeftControl,
		UpArrow, DownArrow, LeftArrow, RightArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0, Mouse1, Mouse2,
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		/// <summary>In pixels from the bottom left; the host sets it.</summary>
		public static Vector3 mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Enum.Parse<KeyCode>(name, true)); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		public static bool GetButton(string axis)
		{
			KeyCode[] keys = axis == "Horizontal" ? new[] { KeyCode.A, KeyCode.D, KeyCode.LeftArrow, KeyCode.RightArrow }
				: axis == "Vertical" ? new[] { KeyCode.W, KeyCode.S, KeyCode.UpArrow, KeyCode.DownArrow } : new KeyCode[0];
			return keys.Any(held.Contains);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest active collider the ray enters within distance; one the ray starts inside does not count.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default(RaycastHit);
			float best = distance;
			foreach (Collider c in Engine.Colliders())
			{
				Bounds b = c.bounds;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(d[i]) < 1e-7f)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) exit = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter < 0 || enter > exit || enter > best) continue;
				best = enter;
				hit = new RaycastHit { collider = c };
			}
			return hit.collider != null;
		}
	}

	public static class QualitySettings
	{
		internal static int level = 3;
		public static int GetQualityLevel() { return level; }
		/// <summary>
		/// applyExpensiveChanges is ignored and only the stored index changes, whereas Unity
		/// applies the level's settings.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static bool fog;
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName { get { return "none"; } }
		public static string graphicsDeviceVersion { get { return "none"; } }
		public static string graphicsDeviceVendor { get { return "none"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
	}
}
