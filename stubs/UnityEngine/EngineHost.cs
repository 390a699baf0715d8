// Stand-in for the Unity engine's player loop: the host's side of the engine. Not the engine: it runs the
// scripts' frames one at a time (1/60 s each), their invokes and coroutines, instantiate and destroy, scene
// loads and the input of one touch and the keys, as README.md describes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour target;
			internal string method;
			internal double due, repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int pendingLevel = -1;
		internal static double now;
		const double Epsilon = 1e-6;

		// Builds scene n from the game's components; the host sets it before the first load.
		public static Action<int> SceneBuilder;

		// Set when the game quits: the frame that asked finishes, and no other runs.
		public static bool quit;

		// Forgets every object, setting and service state, for a new start.
		public static void Reset()
		{
			objects.Clear(); components.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
			pendingLevel = -1; now = 0; quit = false;
			Time.time = Time.deltaTime = 0; Time.frameCount = 0;
			AudioListener.volume = 1;
			Input.Release();
			GUI.skin = null; GUI.drawn.Clear();
			PlayerPrefs.Clear();
			Physics.touching.Clear();
			Random.source = new System.Random(1);
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.instance = null;
			HZVideoAd.fetched.Clear();
		}

		public static void LoadScene(int level)
		{
			foreach (GameObject o in objects.ToArray())
				DestroyNow(o);
			invokes.Clear(); coroutines.Clear(); destroys.Clear(); Physics.touching.Clear();
			Application.loadedLevel = level;
			SceneBuilder(level);
		}

		// A game object that is not in the scene until it is instantiated.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.prefab = true;
			return prefab;
		}

		// The texts the last frame drew, a line each.
		public static IList<string> Drawn { get { return GUI.drawn.AsReadOnly(); } }

		// Touches the screen at x, y (fractions from the top left); began makes it a GUI click too.
		public static void Touch(float x, float y, bool began)
		{
			Input.touch = new Vector2(x * Screen.width, (1 - y) * Screen.height);
			GUI.tap = began ? new Vector2(x * Screen.width, y * Screen.height) : (Vector2?)null;
		}

		public static void Release() { Input.Release(); }

		// Holds a key down for the next frame.
		public static void PressKey(string name) { Input.keys.Add(name.ToLowerInvariant()); }

		public static void Frame()
		{
			if (quit)
				return;
			Time.frameCount++;
			Time.deltaTime = 1f / 60;
			now += 1.0 / 60;
			Time.time = (float)now;
			Physics.Step(Time.deltaTime);
			MonoBehaviour[] all = components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c).ToArray();
			foreach (MonoBehaviour b in all)
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (MonoBehaviour b in all)
				if (b.Live && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			Each(all, "Update");
			RunInvokes();
			RunCoroutines();
			foreach (Component c in components.ToArray())
				if (c is Animation a && a.Live)
					a.Advance(Time.deltaTime);
			Each(all, "LateUpdate");
			GUI.drawn.Clear();
			Each(all, "OnGUI");
			GUI.tap = null;
			RunDestroys();
			Input.keys.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}

		static void Each(MonoBehaviour[] all, string method)
		{
			foreach (MonoBehaviour b in all)
				if (b.Live && b.started)
					Call(b, method);
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
			return methods[key] = found;
		}

		// Calls a script's method by name, as the engine does; an exception is printed and the frame goes on.
		internal static bool Call(Component target, string name, object argument = null)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null)
				return false;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator routine && target is MonoBehaviour b)
					StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("{0}: {1} in {2}.{3}", e.InnerException.GetType().Name, e.InnerException.Message, target.GetType().Name, name);
			}
			return true;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, due = now + time, repeat = repeat });
		}

		static void RunInvokes()
		{
			List<Invocation> due = invokes.FindAll(i => i.due <= now + Epsilon);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Invocation i in due)
			{
				if (!invokes.Contains(i))
					continue;
				if (i.repeat > 0)
					i.due += i.repeat;
				else
					invokes.Remove(i);
				if (i.target.destroyed)
					invokes.Remove(i);
				else if (!Call(i.target, i.method))
					Console.WriteLine("Trying to Invoke method: {0}.{1} couldn't be called.", i.target.GetType().Name, i.method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			return c;
		}

		// Runs a coroutine to its next yield; a wait resumes it that much later, anything else the next frame.
		static void Step(Coroutine c)
		{
			coroutines.Remove(c);
			try
			{
				if (!c.routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Console.WriteLine("{0}: {1} in {2} coroutine", e.GetType().Name, e.Message, c.owner.GetType().Name);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = now + (wait != null && wait.seconds > 0 ? wait.seconds : Epsilon);
			coroutines.Add(c);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (c.resumeAt <= now + Epsilon)
					Step(c);
		}

		internal static void ScheduleDestroy(Object obj, float seconds)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, now + seconds));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= now + Epsilon)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToArray())
					DestroyNow(c);
				g.transform.SetParentLocal(null);
				objects.Remove(g);
			}
			else
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				components.Remove(c);
			}
		}

		// Copies a game object (or a component's) with its children and components; references that pointed
		// inside the original point inside the copy.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParentLocal(parent);
			copy.transform.local = source.transform.local;
			copy.transform.localTurn = source.transform.localTurn;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Scripts get their public, serialized fields copied, as the engine does; the engine's own parts get all.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && f.Name != "started" && f.Name != "awoken" && (f.IsPublic || t.Assembly == engine))
						f.SetValue(to, MapValue(f.GetValue(from), map));
			if (to is Animation a)
				a.states = a.states.ConvertAll(s => s.Copy());
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array && !(value is string))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(MapValue(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
