// Stand-in for the Unity engine's player loop (UnityEngine): the frame loop, script messages by
// reflection, Invoke and coroutines on game time, Instantiate and Destroy, scene loads, and the
// contacts that the host delivers. Engine is this stand-in's own driver, called by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class PendingInvoke { public MonoBehaviour target; public string method; public float at, repeat; }
		internal class Routine
		{
			public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait; public float until; public int frame; public bool done; public Coroutine handle;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<Rigidbody> moved = new HashSet<Rigidbody>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		static int asyncFrame = -1; // the frame an asynchronous load was asked in, -1 for a plain one
		static float fixedTime;
		static int fixedSteps;

		/// <summary>Every line printed for the player, and every exception a script threw.</summary>
		public static readonly List<string> Output = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();
		static int frameCount;
		public static string loadedScene { get; private set; }

		/// <summary>One line for what a player would see or hear.</summary>
		public static void Report(string line)
		{
			Output.Add(line);
			Console.Out.WriteLine(line);
		}

		/// <summary>What a scene holds, built when it loads (scenes are not written, so a scene
		/// with no builder loads empty).</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadScene(string name)
		{
			RequestLoad(name);
			LoadPending();
		}

		/// <summary>Clears the whole world, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			objects.Clear(); moved.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear(); scenes.Clear();
			Resources.assets.Clear(); Physics.ignored.Clear(); Input.queue.Clear(); Input.EndFrame();
			Output.Clear(); Errors.Clear();
			Everyplay.Reset(); Prime31.TwitterManager.Reset(); InAppBilling.Reset();
			pendingScene = null; loadedScene = null;
			Time.time = Time.deltaTime = fixedTime = 0; Time.timeScale = 1; frameCount = fixedSteps = 0;
		}

		/// <summary>Runs frames for the given game time, 60 a second.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds * 60); i < n; i++) Step(1f / 60);
		}

		public static void Step(float dt)
		{
			LoadPending();
			frameCount++;
			Input.BeginFrame();
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.awoken && mb.enabled && !Doomed(mb)) { mb.started = true; Send(mb, "Start"); }
			float frameDelta = Time.deltaTime;
			// No cap limits how many fixed steps one frame catches up, unlike Unity's maximum
			// allowed timestep, so a long dt runs every fixed step it covers.
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				fixedTime += Time.fixedDeltaTime;
				fixedSteps++;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (GameObject go in objects.ToArray())
					foreach (ConstantForce cf in go.GetComponents<ConstantForce>())
						if (go.live && cf.enabled && go.GetComponent<Rigidbody>()) go.GetComponent<Rigidbody>().AddForce(cf.force);
				Broadcast("FixedUpdate");
				foreach (Rigidbody body in moved) body.ApplyMoves();
				moved.Clear();
				Resume(r => r.wait is WaitForFixedUpdate && fixedSteps > r.frame);
			}
			Time.deltaTime = frameDelta;
			Broadcast("Update");
			RunInvokes();
			Resume(r => !(r.wait is WaitForFixedUpdate || r.wait is WaitForEndOfFrame) && r.frame < frameCount && Time.time >= r.until - 1e-5f
				&& !(r.wait is Coroutine c && !c.done));
			Broadcast("LateUpdate");
			Resume(r => r.wait is WaitForEndOfFrame);
			Input.EndFrame();
			for (int i = 0; i < destroys.Count; i++)
			{
				if (destroys[i].Value > Time.time + 1e-5f) continue;
				Object o = destroys[i].Key;
				destroys.RemoveAt(i--);
				if (o is GameObject go) Remove(go);
				else if (o is Component comp && !comp.destroyed) RemoveComponent(comp);
				else o.destroyed = true;
			}
			routines.RemoveAll(r => r.done);
			LoadPending(false);
		}

		/// <summary>A plain load happens at the end of the frame that asked for it; an asynchronous
		/// one at the start of a later frame, so the screen shown with it starts first.</summary>
		static void LoadPending(bool frameStart = true)
		{
			if (pendingScene == null || (asyncFrame >= 0 && (!frameStart || frameCount <= asyncFrame))) return;
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) Remove(go);
			loadedScene = name;
			Report("scene loaded: " + name);
			if (scenes.TryGetValue(name, out Action build)) build();
		}

		internal static void RequestLoad(string name, bool async = false) { pendingScene = name; asyncFrame = async ? frameCount : -1; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.live)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
			return list;
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed && mb.go.live) Send(mb, message);
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= args && (found == null || m.GetParameters().Length > found.GetParameters().Length))
						found = m;
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a script message by name, as Unity does; a coroutine message starts as one.
		/// An exception is logged and the game goes on.</summary>
		internal static object Send(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name, args.Length);
			if (m == null) return null;
			object result = null;
			try { result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			if (result is IEnumerator routine && IsMessage(name))
				StartRoutine(target, routine);
			return result;
		}

		static bool IsMessage(string name) { return name == "Start" || name.StartsWith("On"); }

		internal static void LogException(Exception e)
		{
			Errors.Add(e);
			Report(e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed && mb.go.live) Send(mb, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && go.live) Wake(mb);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled)
				{
					Send(mb, "OnDisable");
					routines.ForEach(r => { if (r.owner == mb) r.done = true; });
				}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void MarkAsset(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform) MarkAsset(child.gameObject);
		}

		/// <summary>Whether the behaviour or an object above it is to go at the end of this frame,
		/// as one destroyed in its Awake is: such a script gets no Start.</summary>
		static bool Doomed(MonoBehaviour mb)
		{
			foreach (KeyValuePair<Object, float> d in destroys)
				if (d.Value <= Time.time + 1e-5f && (ReferenceEquals(d.Key, mb) || d.Key is GameObject go && mb.transform.IsChildOf(go.transform)))
					return true;
			return false;
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform) Remove(child.gameObject);
			bool wasLive = go.live;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (wasLive && mb.enabled) Send(mb, "OnDisable");
					Send(mb, "OnDestroy");
				}
			foreach (Component c in go.components) Forget(c);
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		static void RemoveComponent(Component c)
		{
			if (c is MonoBehaviour mb && mb.awoken)
			{
				if (mb.enabled && mb.go.live) Send(mb, "OnDisable");
				Send(mb, "OnDestroy");
			}
			Forget(c);
			c.go.components.Remove(c);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			invokes.RemoveAll(i => i.target == c);
			routines.ForEach(r => { if (r.owner == c) r.done = true; });
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invokes.Add(new PendingInvoke { target = target, method = method, at = Time.time + delay, repeat = repeat });
		}

		static void RunInvokes()
		{
			while (true)
			{
				PendingInvoke next = null;
				foreach (PendingInvoke i in invokes)
					if (i.at <= Time.time + 1e-5f && (next == null || i.at < next.at)) next = i;
				if (next == null) return;
				if (next.repeat > 0) next.at += next.repeat; else invokes.Remove(next);
				if (next.target.destroyed) { invokes.Remove(next); continue; }
				Send(next.target, next.method);
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			if (routine == null) { r.handle.done = true; return r.handle; }
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		static void Resume(Predicate<Routine> ready)
		{
			foreach (Routine r in routines.ToArray())
				if (!r.done && !r.owner.destroyed && ready(r)) Advance(r);
		}

		static void Advance(Routine r)
		{
			while (r.stack.Count > 0 && !r.done)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); break; }
				if (!moved) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.wait = y;
				r.frame = y is WaitForFixedUpdate ? fixedSteps : frameCount;
				r.until = y is WaitForSeconds w ? Time.time + w.seconds : 0;
				return;
			}
			r.done = true;
			r.handle.done = true;
		}

		internal static Object[] FindObjects(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		/// <summary>Instantiate: clones an object with its children and components. Script fields
		/// that Unity would serialize are copied, references inside the copy point at the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component comp ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			GameObject copy = CloneTree(source, null, map, made);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is MonoBehaviour script && typeof(Engine).Assembly != script.GetType().Assembly)
					CopyFields(script, (MonoBehaviour)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			objects.AddRange(made);
			string path = Resources.PathOf(source);
			if (path != null) Report("shown: " + path);
			if (copy.activeSelf) Activate(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject copy = new GameObject(source.name, false) { tag = source.tag, activeSelfFlag = source.activeSelf };
			made.Add(copy);
			map[source] = copy;
			Transform t = copy.transform;
			map[source.transform] = t;
			if (parent != null) t.SetParent(parent, false);
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = typeof(Engine).Assembly == c.GetType().Assembly
					? (Component)c.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null)
					: (Component)Activator.CreateInstance(c.GetType(), true);
				if (cc is MonoBehaviour mb) { mb.awoken = mb.started = false; }
				copy.Attach(cc);
				cc.OnCloned();
				map[c] = cc;
			}
			foreach (Transform child in source.transform) CloneTree(child.gameObject, t, map, made);
			return copy;
		}

		static void CopyFields(MonoBehaviour source, MonoBehaviour target, Dictionary<Object, Object> map)
		{
			target.enabled = source.enabled;
			// Fields of any type are copied by reference, with only arrays copied anew. Unity
			// skips fields marked NonSerialized and types it cannot serialize, and gives the copy
			// its own lists and serializable objects.
			for (Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null))
						f.SetValue(target, Remap(f.GetValue(source), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		// Contacts, delivered by the host: both objects' scripts get the message, and none when a
		// collider involved is disabled.

		/// <summary>The object's collider; one is added where it has none, a trigger on the
		/// trigger's side.</summary>
		static Collider ColliderOf(GameObject go, bool trigger = false)
		{
			Collider c = go.GetComponent<Collider>();
			if (c == null) { c = go.AddComponent<BoxCollider>(); c.isTrigger = trigger; }
			return c;
		}

		public static void TriggerEnter(GameObject trigger, GameObject other) { Trigger(trigger, other, "OnTriggerEnter"); }
		public static void TriggerExit(GameObject trigger, GameObject other) { Trigger(trigger, other, "OnTriggerExit"); }
		static void Trigger(GameObject trigger, GameObject other, string message)
		{
			// No Rigidbody is needed on either side here, while Unity sends trigger messages only
			// when at least one of the two objects has one.
			Collider a = ColliderOf(trigger, true), b = ColliderOf(other);
			if (!a.enabled || !b.enabled) return;
			SendAll(trigger, message, b);
			SendAll(other, message, a);
		}

		/// <summary>A collision between two objects; without moving bodies they meet at 1 unit a
		/// second.</summary>
		public static void Collide(GameObject a, GameObject b) { Contact(a, b, "OnCollisionEnter"); }
		public static void CollideExit(GameObject a, GameObject b) { Contact(a, b, "OnCollisionExit"); }
		static void Contact(GameObject a, GameObject b, string message)
		{
			// Neither a Rigidbody nor non-trigger colliders are needed here. Unity sends collision
			// messages only when at least one side has a Rigidbody that is not kinematic and
			// neither collider is a trigger.
			Collider ca = ColliderOf(a), cb = ColliderOf(b);
			if (!ca.enabled || !cb.enabled || Physics.ignored.Contains(ca.GetHashCode() ^ cb.GetHashCode())) return;
			Vector3 va = a.GetComponent<Rigidbody>() ? a.GetComponent<Rigidbody>().velocity : Vector3.zero;
			Vector3 vb = b.GetComponent<Rigidbody>() ? b.GetComponent<Rigidbody>().velocity : Vector3.zero;
			Vector3 relative = va - vb == Vector3.zero ? (b.transform.position - a.transform.position).normalized : va - vb;
			if (relative == Vector3.zero) relative = Vector3.forward;
			Vector3 point = (a.transform.position + b.transform.position) / 2;
			SendAll(a, message, new Collision(cb, -relative, new ContactPoint(point, cb)));
			SendAll(b, message, new Collision(ca, relative, new ContactPoint(point, ca)));
		}

		static void SendAll(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed && go.live) Send(mb, message, arg);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool done; }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// isDone is true from the start, even before the scene loads, whereas Unity's turns true only
	/// once the operation has finished.
	/// </summary>
	public class AsyncOperation : YieldInstruction { public bool isDone { get { return true; } } }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public static class Debug
	{
		public static void Log(object message) { Engine.Report(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		/// <summary>
		/// Stored only; frames run at whatever step the host passes, unlike Unity, which paces
		/// frames to this rate.
		/// </summary>
		public static int targetFrameRate = -1;
		/// <summary>Unity's data folder: "Data" in the working folder, without a trailing slash.</summary>
		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Data"); } }
		/// <summary>
		/// Only reports the address; no browser opens, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Engine.Report("url opened: " + url); }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { Engine.RequestLoad(name, true); return new AsyncOperation(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here; Unity reports the real window or screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	/// <summary>Loads what the host registered under a path; anything else is missing art and
	/// comes back as a blank placeholder named after the path's last part.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go) Engine.MarkAsset(go);
			assets[path] = asset;
		}

		internal static string PathOf(Object asset)
		{
			foreach (KeyValuePair<string, Object> pair in assets) if (ReferenceEquals(pair.Value, asset)) return pair.Key;
			return null;
		}

		public static Object Load(string path)
		{
			// Unity returns null for a path with no asset. Here a placeholder is made and
			// registered, so later loads of that path return the same object.
			if (!assets.TryGetValue(path, out Object asset))
			{
				string last = path.Substring(path.LastIndexOf('/') + 1);
				asset = path.StartsWith("Materials/") ? new Material(last) : (Object)new GameObject(last);
				Register(path, asset);
			}
			return asset;
		}

		/// <summary>
		/// Frees nothing here, unlike Unity, which unloads assets that are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	/// <summary>Saved settings, kept in a JSON file (playerprefs.json in the working folder unless
	/// UseFile names another).</summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.json");
		static Dictionary<string, string> values;

		public static void UseFile(string path) { file = path; values = null; }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file)
						? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
						: new Dictionary<string, string>();
				return values;
			}
		}

		static string Get(string key) { return Values.TryGetValue(key, out string v) ? v : null; }
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : int.Parse(v); }
		public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		/// <summary>
		/// Set calls change memory only, and the file is written only by Save or DeleteAll, whereas
		/// Unity also writes the prefs when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save() { File.WriteAllText(file, System.Text.Json.JsonSerializer.Serialize(Values)); }
	}
}
