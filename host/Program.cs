// The start: does the engine's part for the game. It builds what the boot scene "MenuScene" holds,
// runs the frame loop and takes typed commands, one a line, until "quit" or the end of input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Reads commands from standard input until it ends or a quit line arrives; one Host holds the
	/// state for the whole run.
	/// </summary>
	public static void Main()
	{
		new Host().Run(Console.In);
	}
}

/// <summary>
/// Commands that only build or inspect run without moving time. Every other command first wakes the
/// pending objects, then acts, then steps one frame, except tick, which runs its own span.
/// </summary>
public class Host
{
	/// <summary>
	/// One step of the loop: 1/60 of a second, about 0.0167. Each acting command advances time by
	/// this much.
	/// </summary>
	const float frame = 1f / 60;
	/// <summary>
	/// Typed type names are searched in this order, game assembly first. A game type therefore wins
	/// over an engine type with the same short name.
	/// </summary>
	static readonly Assembly[] assemblies = { typeof(SwitchScene).Assembly, typeof(GameObject).Assembly };
	/// <summary>
	/// Set and show can see private and static members. FlattenHierarchy also finds public and
	/// protected statics declared on a base type, such as a manager's inherited Instance.
	/// </summary>
	const BindingFlags members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	// Objects the host made: spawned ones wait inactive until the next action, so that their
	// fields can be set first, as a scene's are.
	readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	/// <summary>
	/// Make fills this for non-prefab spawns and Activate empties it. Objects spawned by several
	/// spawn and set lines in a row all wake together on the next acting command.
	/// </summary>
	readonly List<GameObject> pending = new List<GameObject>();

	/// <summary>
	/// Registers the boot scene's builder before loading it, then runs one frame before the first
	/// command is read.
	/// </summary>
	public void Run(TextReader input)
	{
		Engine.RegisterScene("MenuScene", BuildMenuScene);
		Engine.LoadScene("MenuScene");
		Engine.Step(frame);
		string line;
		// Each line is trimmed first. The loop ends at end of input or when Execute returns false,
		// which only quit does.
		while ((line = input.ReadLine()) != null && Execute(line.Trim())) { }
	}

	/// <summary>The boot scene: the menu starter, the sound system and the social manager.</summary>
	public static void BuildMenuScene()
	{
		new GameObject("SwitchScene").AddComponent<SwitchScene>();
		BuildSoundManager();
		GameObject social = new GameObject("SocialManager") { tag = "SocialManager" };
		social.AddComponent<Prime31.SocialManager>();
		social.AddComponent<Prime31.SocialManagerLocalize>();
	}

	/// <summary>SoundManager with its own music source, the three sources its fields name, and a
	/// blank clip for every sound (the recordings are missing).</summary>
	public static SoundManager BuildSoundManager()
	{
		// The object stays inactive while its fields are filled. SoundManager's start-up code then
		// finds the sources and clips already in place when the object is activated at the end.
		GameObject sound = new GameObject("SoundManager");
		sound.SetActive(false);
		// This source sits on the manager's own object. The ones made below are separate child
		// objects.
		sound.AddComponent<AudioSource>();
		SoundManager manager = sound.AddComponent<SoundManager>();
		// GetFields without flags returns only public fields. Each AudioClip field gets a blank
		// clip named after the field, and each AudioSource field gets a child object of that name
		// holding a new source.
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
		{
			if (f.FieldType == typeof(AudioClip)) f.SetValue(manager, new AudioClip(f.Name));
			if (f.FieldType != typeof(AudioSource)) continue;
			GameObject source = new GameObject(f.Name);
			source.transform.parent = sound.transform;
			f.SetValue(manager, source.AddComponent<AudioSource>());
		}
		sound.SetActive(true);
		return manager;
	}

	/// <summary>
	/// Returns false only for quit; errors are printed and the loop goes on. For example, set "Door
	/// A" Door.open true splits into set, Door A, Door.open and true. An unpaired quote is dropped,
	/// and the words around it split normally.
	/// </summary>
	public bool Execute(string line)
	{
		// A run in double quotes is one word, so names with spaces can be typed.
		string[] words = Regex.Matches(line, "(?:\"[^\"]*\"|[^\\s\"])+").Select(m => m.Value.Replace("\"", "")).ToArray();
		// A blank line does nothing, not even a frame step.
		if (words.Length == 0) return true;
		try
		{
			// These commands neither wake pending objects nor advance time, so an object can be
			// fully prepared before it starts.
			switch (words[0])
			{
				case "quit": return false;
				case "spawn": Spawn(words, false); return true;
				case "prefab": Spawn(words, true); return true;
				// The words after the member are joined back with single spaces. A quoted value
				// keeps its spacing, but an unquoted value has runs of spaces collapsed to one.
				case "set": Set(words[1], words[2], string.Join(" ", words.Skip(3))); return true;
				case "show": Show(words); return true;
			}
			// Every other command, an unknown one included, wakes the pending objects before it is
			// checked.
			Activate();
			switch (words[0])
			{
				case "click": Click(Object(words[1]), words.Length > 2 ? words[2] : "BtnOnClick"); break;
				case "enter": Engine.TriggerEnter(Object(words[1]), Object(words[2])); break;
				case "exit": Engine.TriggerExit(Object(words[1]), Object(words[2])); break;
				case "hit": Engine.Collide(Object(words[1]), Object(words[2])); break;
				case "stick": Joystick().position = new Vector2(Number(words[1]), Number(words[2])); break;
				// touch steps a frame right after the tap and then again at the shared step below,
				// so a tap spans two frames.
				case "touch": Input.Tap(Number(words[1]), Number(words[2])); Engine.Step(frame); break;
				case "key": Input.PressKey(words[1]); break;
				// tick returns before the shared step: tick 2 calls Engine.Run(2) and adds no
				// extra frame.
				case "tick": Engine.Run(Number(words[1])); return true;
				default: throw new HostException("unknown command: " + words[0]);
			}
			// The shared frame step for every acting command except tick.
			Engine.Step(frame);
		}
		catch (HostException e) { Console.Out.WriteLine(e.Message); }
		catch (IndexOutOfRangeException) { Console.Out.WriteLine("missing argument: " + line); }
		catch (TargetInvocationException e) { Console.Out.WriteLine("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		catch (Exception e) { Console.Out.WriteLine("error: " + e.Message); }
		// Reached after any caught error too, so one bad line never stops the loop.
		return true;
	}

	/// <summary>
	/// Marks errors the host detects itself. Execute prints these bare, without the "error:"
	/// prefix.
	/// </summary>
	class HostException : Exception { public HostException(string message) : base(message) { } }

	static float Number(string text)
	{
		float value;
		// Invariant culture keeps the decimal point a dot on any locale: "0.5" parses to 0.5,
		// while "0,5" is rejected.
		if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) throw new HostException("not a number: " + text);
		return value;
	}

	void Activate()
	{
		// Objects wake in spawn order. A child is active in the hierarchy only once its parent is
		// active as well.
		foreach (GameObject go in pending) go.SetActive(true);
		pending.Clear();
	}

	/// <summary>spawn/prefab PATH [#Tag] [Component ...]. A prefab's path is its Resources path;
	/// a path below a registered prefab makes a child of it.</summary>
	void Spawn(string[] words, bool asset)
	{
		GameObject go = Make(words[1], asset);
		foreach (string word in words.Skip(2))
		{
			// Words starting with # set the tag; any other word adds that component, in the order
			// typed. An unknown type stops the remaining words with an error, but the object
			// already made stays.
			if (word.StartsWith("#")) go.tag = word.Substring(1);
			else go.AddComponent(ComponentType(word));
		}
	}

	GameObject Make(string path, bool asset)
	{
		// Splits at the last slash: "Room/Lamp/Bulb" looks up "Room/Lamp" as the parent and names
		// the new object "Bulb".
		int slash = path.LastIndexOf('/');
		GameObject parent = slash < 0 ? null : Find(path.Substring(0, slash));
		// A missing parent of a spawned object is made first, recursively, and waits inactive just
		// like the child.
		if (parent == null && slash >= 0 && !asset) parent = Make(path.Substring(0, slash), false);
		GameObject go = new GameObject(path.Substring(slash + 1));
		// Passing false keeps the local transform values, so the child starts at its parent's
		// origin.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		// A prefab with no parent is registered under its whole path. A prefab placed under an
		// existing parent becomes a plain active child, neither registered nor pending.
		if (asset && parent == null) Resources.Register(path, go);
		else if (!asset) { go.SetActive(false); pending.Add(go); }
		// The full path is the key, so equal names under different parents stay apart. Spawning
		// the same path again replaces only this entry.
		made[path] = go;
		return go;
	}

	static Type FindType(string name)
	{
		foreach (Assembly a in assemblies)
			foreach (Type t in a.GetTypes())
				if (t.FullName == name || t.Name == name) return t;
		throw new HostException("unknown type: " + name);
	}

	static Type ComponentType(string name)
	{
		Type t = FindType(name);
		if (!typeof(Component).IsAssignableFrom(t)) throw new HostException("not a component: " + name);
		return t;
	}

	GameObject Find(string path)
	{
		GameObject go;
		// The host's map comes first, by exact path; a destroyed object there fails the Unity
		// truth test. The fallback to GameObject.Find serves objects the scene built, while
		// pending inactive objects are reached through the map.
		return made.TryGetValue(path, out go) && go ? go : GameObject.Find(path);
	}

	GameObject Object(string path)
	{
		GameObject go = Find(path);
		if (go == null) throw new HostException("no object: " + path);
		return go;
	}

	static EasyMobileJoystick Joystick()
	{
		GameObject go = GameObject.FindWithTag("Joystick");
		if (go == null || go.GetComponent<EasyMobileJoystick>() == null) throw new HostException("no joystick: spawn one tagged #Joystick with EasyMobileJoystick");
		return go.GetComponent<EasyMobileJoystick>();
	}

	/// <summary>The component named in "Component.member" and the member's name.</summary>
	Component Part(GameObject go, string componentAndMember, out string member)
	{
		// Splitting at the last dot lets namespaced types through:
		// "UnityEngine.Transform.position" gives the type UnityEngine.Transform and the member
		// position.
		int dot = componentAndMember.LastIndexOf('.');
		if (dot < 0) throw new HostException("expected Component.member: " + componentAndMember);
		member = componentAndMember.Substring(dot + 1);
		Component c = go.GetComponent(ComponentType(componentAndMember.Substring(0, dot)));
		if (c == null) throw new HostException("no " + componentAndMember.Substring(0, dot) + " on " + go.name);
		return c;
	}

	static MemberInfo Member(Type type, string name)
	{
		// The first same-named member that is a field, a property or a method without parameters
		// is taken. Overloads that take parameters are skipped.
		MemberInfo m = type.GetMember(name, members).FirstOrDefault(x => !(x is MethodInfo method) || method.GetParameters().Length == 0);
		if (m == null) throw new HostException("no member " + name + " on " + type.Name);
		return m;
	}

	/// <summary>
	/// A null target reads a static member.
	/// </summary>
	static object Read(MemberInfo m, object target)
	{
		if (m is FieldInfo f) return f.GetValue(target);
		if (m is PropertyInfo p) return p.GetValue(target);
		if (m is MethodInfo method) return method.Invoke(target, null);
		throw new HostException("cannot read " + m.Name);
	}

	/// <summary>set PATH Component.field VALUE: a number, true/false, text, x,y,z or @PATH; an
	/// array takes its items separated by commas.</summary>
	void Set(string path, string componentAndMember, string value)
	{
		string name;
		Component c = Part(Object(path), componentAndMember, out name);
		MemberInfo m = Member(c.GetType(), name);
		// Only fields and properties can be set. If Member picked a method, this cast fails and
		// the failure is printed as an error.
		Type type = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
		object converted = Convert(value, type);
		if (m is FieldInfo field) field.SetValue(c, converted); else ((PropertyInfo)m).SetValue(c, converted);
	}

	/// <summary>
	/// The checks run in order: array, then @ reference, then by target type. Anything left is
	/// parsed as a number and converted; "3.7" set into an int field becomes 4, since
	/// System.Convert rounds to nearest and halves go to even.
	/// </summary>
	object Convert(string value, Type type)
	{
		if (type.IsArray)
		{
			// An empty value gives an empty array. Otherwise each comma-separated item converts to
			// the element type, so "@A,@B" fills a GameObject array with two objects.
			string[] items = value.Length == 0 ? new string[0] : value.Split(',');
			Array array = Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i], type.GetElementType()), i);
			return array;
		}
		if (value.StartsWith("@"))
		{
			// @PATH gives the object itself for a GameObject target, and otherwise that object's
			// component of the target type.
			GameObject go = Object(value.Substring(1));
			if (type == typeof(GameObject)) return go;
			Component c = go.GetComponent(type);
			if (c == null) throw new HostException("no " + type.Name + " on " + go.name);
			return c;
		}
		if (type == typeof(string)) return value;
		if (type == typeof(bool)) return bool.Parse(value);
		if (type.IsEnum) return Enum.Parse(type, value);
		if (type == typeof(Vector3) || type == typeof(Vector2))
		{
			float[] xyz = value.Split(',').Select(Number).ToArray();
			// "1,2" makes a Vector2 of (1, 2), or a Vector3 of (1, 2, 0), since z defaults to 0.
			return type == typeof(Vector2) ? (object)new Vector2(xyz[0], xyz[1]) : new Vector3(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0);
		}
		// Assets are made new and named by the value, not loaded.
		if (type == typeof(AudioClip)) return new AudioClip(value);
		if (type == typeof(Sprite)) return new Sprite(value);
		if (type == typeof(Material)) return new Material(value);
		return System.Convert.ChangeType(Number(value), type, CultureInfo.InvariantCulture);
	}

	static void Click(GameObject go, string method)
	{
		bool found = false;
		// Calls the named parameterless method on every script of the object that has one, in
		// component order. It fails only if no script has it.
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (m == null) continue;
			found = true;
			m.Invoke(mb, null);
		}
		if (!found) throw new HostException("no " + method + " on " + go.name);
	}

	/// <summary>show PATH [Component.member] or show Type.member; a member of a manager is read
	/// from its Instance, of any other type from a new one.</summary>
	void Show(string[] words)
	{
		GameObject go = Find(words[1]);
		// With only a path, prints the object: its name, its tag unless Untagged, "(inactive)"
		// when it is not active in the hierarchy, and its position. Then it lists each component
		// type and each direct child.
		if (go != null && words.Length == 2)
		{
			Console.Out.WriteLine(go.name + (go.tag != "Untagged" ? " #" + go.tag : "") + (go.activeInHierarchy ? "" : " (inactive)") + " at " + go.transform.position);
			foreach (Component c in go.GetComponents<Component>()) Console.Out.WriteLine("  " + c.GetType().Name);
			foreach (Transform child in go.transform) Console.Out.WriteLine("  /" + child.name);
			return;
		}
		string name;
		if (go != null)
		{
			Component c = Part(go, words[2], out name);
			Print(words[1] + " " + words[2], Read(Member(c.GetType(), name), c));
			return;
		}
		// When no object has the path, the word is read as Type.member instead.
		int dot = words[1].LastIndexOf('.');
		if (dot < 0) throw new HostException("no object: " + words[1]);
		Type type = FindType(words[1].Substring(0, dot));
		MemberInfo m = Member(type, words[1].Substring(dot + 1));
		// A property counts as static when its getter is static.
		bool isStatic = m is FieldInfo f ? f.IsStatic : m is PropertyInfo p ? p.GetMethod.IsStatic : ((MethodInfo)m).IsStatic;
		MemberInfo instance = type.GetMember("Instance", members).FirstOrDefault();
		// Static members need no target. An instance member is read from the type's Instance
		// member when it has one, and otherwise from an object made by its parameterless
		// constructor.
		object target = isStatic ? null : instance != null ? Read(instance, null) : Activator.CreateInstance(type);
		Print(words[1], Read(m, target));
	}

	static void Print(string label, object value)
	{
		// A string prints whole. Any other sequence is listed in brackets, each item through Text.
		string text = value is IEnumerable list && !(value is string)
			? "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]"
			: Text(value);
		Console.Out.WriteLine(label + " = " + text);
	}

	static string Text(object value)
	{
		// Engine objects print their name, or null once destroyed. Other values use invariant
		// culture, so 0.5 prints with a dot.
		if (value is UnityEngine.Object o) return o ? o.name : "null";
		return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
