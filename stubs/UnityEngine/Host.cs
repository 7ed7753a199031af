// Stand-in for the Unity engine: Host is the engine's own side (scenes, frames, input, prefs file, output), Engine runs the life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;
		public static Vector3 MousePosition;
		static TextWriter output;
		public static TextWriter Out { get => output ?? Console.Out; set => output = value; }
		public static bool Quit { get; internal set; }
		public static int CurrentScene { get; internal set; }
		public static string PrefsPath { get => PlayerPrefs.path; set => PlayerPrefs.Load(value); }
		public static void RegisterScene(int index, Action builder) => Engine.scenes[index] = builder;
		public static void LoadFirstScene(int index) { Engine.Load(index); Engine.Destroys(); }
		public static GameObject MakePrefab(string name) { var g = new GameObject(name); Engine.MakeAsset(g); return g; }
		public static void Frame() => Engine.Frame();
		public static void Run(float seconds) { for (int n = (int)MathF.Round(seconds / Step); n > 0; n--) Engine.Frame(); }
		public static void KeyDown(KeyCode key) => Engine.keys.Add(key);
		public static void SetMouse(bool held) { if (held != Engine.held) { if (held) Engine.down = true; else Engine.up = true; } Engine.held = held; }
		public static void ApplicationPause(bool paused) { foreach (var m in Engine.Behaviours()) Engine.Send(m, "OnApplicationPause", paused); }
		public static List<GameObject> Roots() => Engine.all.FindAll(g => g.transform.parent is null);
		public static void Reset() => Engine.Reset();
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> all = new();
		internal static readonly Dictionary<int, Action> scenes = new();
		internal static readonly HashSet<KeyCode> keys = new();
		internal static readonly List<(Object o, float due)> doomed = new();
		internal static bool held, down, up;
		internal static int frame, hold, load = -1;
		internal static float Now => frame * Host.Step;
		class Co { public MonoBehaviour owner; public IEnumerator it; public int frame; public float until; public bool dead; }
		static readonly List<Co> cos = new();
		static readonly Dictionary<(Type, string), (MethodInfo m, Type p)> methods = new();
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static MonoBehaviour[] Behaviours()
		{
			var r = new List<MonoBehaviour>();
			foreach (var g in all) foreach (var c in g.comps) if (c is MonoBehaviour m) r.Add(m);
			return r.ToArray();
		}

		// Calls a message on one script (private and base-declared methods too); false when it has none.
		internal static bool Send(MonoBehaviour b, string name, object value = null)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var h)) methods[key] = h = Lookup(key.Item1, name);
			if (h.m is null) return false;
			if (h.p is not null && value is not null && !h.p.IsInstanceOfType(value)) { Debug.LogError("Failed to call function " + name + " of class " + key.Item1.Name); return true; }
			// As in Unity, an exception in a script is logged and the frame goes on.
			try { h.m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, h.p is null ? null : new object[] { value ?? (h.p.IsValueType ? Activator.CreateInstance(h.p) : null) }, null); }
			catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + name + ")"); }
			return true;
		}

		static (MethodInfo, Type) Lookup(Type t, string name)
		{
			for (; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(Inst))
				{
					var ps = m.GetParameters();
					if (m.Name == name && ps.Length <= 1) return (m, ps.Length == 1 ? ps[0].ParameterType : null);
				}
			return (null, null);
		}

		// Brings scripts in line with their object's state: Awake once active, OnEnable/OnDisable as enabled and active change.
		internal static void Sync(GameObject g, bool deep)
		{
			if (hold > 0 || g.asset) return;
			foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour m) Sync(m);
			if (deep) foreach (Transform t in g.transform) Sync(t.gameObject, true);
		}

		internal static void Sync(MonoBehaviour m)
		{
			if (hold > 0 || m.go is null || m.go.asset) return;
			if (m.destroyed || !m.go.activeInHierarchy)
			{
				foreach (var c in cos) if (c.owner == (object)m) c.dead = true;
				if (m.on) { m.on = false; Send(m, "OnDisable"); }
				return;
			}
			if (!m.awake) { m.awake = true; Send(m, "Awake"); }
			if (m.enabled && !m.on && m.go.activeInHierarchy) { m.on = true; Send(m, "OnEnable"); }
			else if (!m.enabled && m.on) { m.on = false; Send(m, "OnDisable"); }
		}

		internal static void MakeAsset(GameObject g)
		{
			g.asset = true;
			all.Remove(g);
			foreach (Transform t in g.transform) MakeAsset(t.gameObject);
		}

		internal static void Frame()
		{
			frame++;
			// Scripts made or enabled by a Start get their own Start in the same frame.
			for (bool more = true; more;)
			{
				more = false;
				foreach (var m in Behaviours()) if (Runs(m) && !m.started) { m.started = more = true; Send(m, "Start"); }
			}
			var list = Behaviours();
			// FixedUpdate runs exactly once per frame here, always before Update; Unity calls it
			// zero or more times per frame, depending on elapsed time.
			foreach (var m in list) if (Runs(m) && m.started) Send(m, "FixedUpdate");
			foreach (var m in list) if (Runs(m) && m.started) Send(m, "Update");
			foreach (var c in cos.ToArray())
			{
				if (c.dead) continue;
				if (!c.owner || !c.owner.go.activeInHierarchy) c.dead = true;
				else if (frame > c.frame && Now >= c.until - 1e-4f) Advance(c);
			}
			cos.RemoveAll(c => c.dead);
			Destroys();
			if (load >= 0) { int n = load; load = -1; Load(n); Destroys(); }
			keys.Clear();
			down = up = false;
		}

		static bool Runs(MonoBehaviour m) => !m.destroyed && m.awake && m.enabled && m.go.activeInHierarchy;

		internal static void StartCo(MonoBehaviour m, IEnumerator it)
		{
			if (!m.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!"); return; }
			var c = new Co { owner = m, it = it };
			cos.Add(c);
			Advance(c);
		}

		static void Advance(Co c)
		{
			try { if (!c.it.MoveNext()) { c.dead = true; return; } }
			catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)"); c.dead = true; return; }
			c.frame = frame;
			// Only WaitForSeconds delays a coroutine here, and it uses unscaled frame time. Any
			// other yielded value, a nested IEnumerator included, waits one frame, whereas Unity
			// runs a yielded coroutine to its end and scales WaitForSeconds by timeScale.
			c.until = c.it.Current is WaitForSeconds w ? Now + w.t : 0;
		}

		internal static void Destroys()
		{
			foreach (var d in doomed.ToArray()) if (d.due <= Now + 1e-4f) { doomed.Remove(d); DestroyNow(d.o); }
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform) DestroyNow(t.gameObject);
				g.destroyed = true;
				foreach (var c in g.comps.ToArray()) DestroyNow(c);
				all.Remove(g);
				g.transform.parent?.kids.Remove(g.transform);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				if (c is MonoBehaviour m) Sync(m);
				c.go.comps.Remove(c);
			}
			else o.destroyed = true;
		}

		internal static void Load(int n)
		{
			foreach (var g in all.ToArray()) if (g.transform.parent is null && !g.keep) DestroyNow(g);
			Host.CurrentScene = n;
			hold++;
			try { scenes[n](); } finally { hold--; }
			foreach (var g in all.ToArray()) Sync(g, false);
		}

		// Instantiate: deep copy of the hierarchy; references inside it point to the copy, others are kept.
		internal static Object Clone(Object o, Vector3? pos, Quaternion rot)
		{
			var src = o as GameObject ?? ((Component)o).go;
			var map = new Dictionary<Object, Object>();
			GameObject copy;
			hold++;
			try
			{
				copy = Copy(src, null, map);
				foreach (var kv in map) if (kv.Key is Component a && a is not Transform) CopyFields(a, (Component)kv.Value, map);
			}
			finally { hold--; }
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = pos ?? src.transform.position;
			copy.transform.localRotation = pos != null ? rot : src.transform.rotation;
			foreach (var v in map.Values) if (v is Component c) c.Cloned();
			Sync(copy, true);
			return map[o];
		}

		static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(s.name) { tag = s.tag, self = s.self };
			Transform st = s.transform, t = g.transform;
			t.parent = parent;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			map[s] = g; map[st] = t;
			foreach (var c in s.comps) if (c is not Transform) { var n = (Component)Activator.CreateInstance(c.GetType(), true); g.Attach(n); map[c] = n; }
			foreach (Transform k in st) Copy(k.gameObject, t, map);
			return g;
		}

		/// <summary>
		/// Copies every instance field, private and non-serialized ones included, and shares
		/// references to plain objects. Unity's Instantiate copies only serialized fields and gives
		/// the copy its own serializable objects.
		/// </summary>
		static void CopyFields(Component a, Component b, Dictionary<Object, Object> map)
		{
			if (a is Behaviour x) ((Behaviour)b).en = x.en;
			for (var t = a.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(Inst)) f.SetValue(b, Remap(f.GetValue(a), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			object R(object e) => e is Object o && map.TryGetValue(o, out var n) ? n : e;
			if (v is Array a)
			{
				a = (Array)a.Clone();
				if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) for (int i = 0; i < a.Length; i++) a.SetValue(R(a.GetValue(i)), i);
				return a;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) n.Add(R(e));
				return n;
			}
			return R(v);
		}

		internal static void Reset()
		{
			foreach (var g in all) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			all.Clear(); scenes.Clear(); cos.Clear(); doomed.Clear(); keys.Clear();
			held = down = up = false;
			frame = hold = 0; load = -1;
			Host.Quit = false; Host.CurrentScene = 0; Host.MousePosition = default;
			Time.timeScale = 1;
		}
	}
}
