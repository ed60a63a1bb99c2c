// Stand-in for the Unity engine's player loop: it runs the scene's scripts frame by frame as
// Unity does (Awake, Start, FixedUpdate with the trigger check, Update, Invoke, coroutines,
// LateUpdate, OnWillRenderObject, Destroy). The host (example/) builds the scene and calls Frame.
// Settings: UNITY_FAST=1 runs the frames as fast as they go instead of 60 a second of real time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour owner; public string method; public double due;
			public Pending(MonoBehaviour owner, string method, double due) { this.owner = owner; this.method = method; this.due = due; }
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static List<KeyValuePair<Action, double>> timers = new List<KeyValuePair<Action, double>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool running;
		static double fixedLeft, realTime;
		static Stopwatch clock = Stopwatch.StartNew();

		public const float frameTime = 1f / 60f;
		public static bool fast = Environment.GetEnvironmentVariable("UNITY_FAST") == "1";
		public static bool quit;

		// Takes an object and its children out of the scene: a prefab, which gets no messages.
		public static void MakePrefab(GameObject go)
		{
			go.inScene = false;
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		// Runs a later step on the real clock, unscaled (the ads stand-in plays its ads with it).
		public static void After(float seconds, Action action) { timers.Add(new KeyValuePair<Action, double>(action, realTime + seconds)); }

		public static void Frame()
		{
			if (!fast)
			{
				double wait = realTime + frameTime - clock.Elapsed.TotalSeconds;
				// As in Unity, a slow frame moves the schedule: missed frames are not caught up.
				if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
				else realTime = clock.Elapsed.TotalSeconds - frameTime;
			}
			else WWW.WaitForRequests();
			running = true;
			realTime += frameTime;
			Time.frameCount++;
			// Each frame counts as exactly one sixtieth of a second for time, deltaTime and
			// unscaledDeltaTime, however long it really took and in fast mode too; Unity measures
			// these from the real frame time.
			Time.unscaledDeltaTime = frameTime;
			float delta = frameTime * Time.timeScale;
			Time.time += delta;

			foreach (GameObject go in Live()) AwakeTree(go);
			foreach (MonoBehaviour b in Behaviours()) StartOnce(b);
			fixedLeft += delta;
			while (fixedLeft >= Time.fixedDeltaTime - 1e-6)
			{
				fixedLeft -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Message("FixedUpdate");
				Physics.CheckTriggers();
			}
			Time.deltaTime = delta;
			Message("Update");
			foreach (Pending p in invokes.ToArray())
			{
				if (p.due > Time.time) continue;
				invokes.Remove(p);
				if (p.owner) Call(p.owner, p.method, null);
			}
			RunCoroutines();
			Message("LateUpdate");
			// OnWillRenderObject reaches every script on each live object with a Renderer once a
			// frame, disabled scripts included, with no camera or visibility check; Unity sends it
			// once for each camera that renders a visible object.
			foreach (GameObject go in Live())
				if (go.GetComponent<Renderer>() != null) foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Call(c, "OnWillRenderObject", null);
			foreach (KeyValuePair<Action, double> t in timers.ToArray())
				if (t.Value <= realTime) { timers.Remove(t); t.Key(); }
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			objects.RemoveAll(go => go.destroyed);
			Input.keysUp.Clear();
		}

		static List<GameObject> Live()
		{
			return objects.FindAll(go => go.inScene && go.activeInHierarchy);
		}
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components) if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) list.Add((MonoBehaviour)c);
			return list;
		}
		static void StartOnce(MonoBehaviour b)
		{
			if (b.started) return;
			b.started = true;
			Call(b, "Start", null);
		}
		static void Message(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b && b.enabled && b.gameObject.activeInHierarchy)
				{
					StartOnce(b);
					Call(b, method, null);
				}
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!running || !go.inScene || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.awoken) continue;
				b.awoken = true;
				Call(b, "Awake", null);
			}
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		// Calls a script's message by name; what it throws is logged and the frame goes on.
		internal static object Call(Component target, string method, object[] args)
		{
			Type type = target.GetType();
			string key = type.FullName + ":" + method + ":" + (args == null ? 0 : args.Length);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) methods[key] = m = Find(type, method, args == null ? 0 : args.Length);
			if (m == null) return null;
			try
			{
				if (args != null)
				{
					ParameterInfo[] ps = m.GetParameters();
					for (int i = 0; i < args.Length; i++)
						if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i])) args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
				}
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return null;
		}
		// Sends a message to every active object of the scene whose scripts have it, as a button or
		// another caller would; answers what each call returned.
		public static List<object> SendToScene(string method, object[] args)
		{
			List<object> results = new List<object>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && Find(c.GetType(), method, -1) != null) results.Add(Call(c, method, args == null ? null : (object[])args.Clone()));
			return results;
		}
		// A script's method by name, taking count arguments (-1: any count), nearest class first.
		static MethodInfo Find(Type type, string method, int count)
		{
			for (Type t = type; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method && (count < 0 || m.GetParameters().Length == count)) return m;
			return null;
		}
		static void LogException(Exception e)
		{
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, frame = Time.frameCount };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			object current = c.routine.Current;
			c.waitFor = current;
			if (current is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)current).seconds;
		}
		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (c.frame == Time.frameCount) continue;
				if (c.waitFor is WaitForSeconds && Time.time < c.until) continue;
				if (c.waitFor is WWW && !((WWW)c.waitFor).isDone) continue;
				// Anything else yielded, a Coroutine included, resumes on the next frame; Unity
				// waits until a yielded Coroutine has finished.
				Step(c);
			}
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if ((object)obj != null) destroys.Add(new KeyValuePair<Object, double>(obj, Time.time + t));
		}
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			if (go.transform.mParent != null) go.transform.mParent.children.Remove(go.transform);
			// Unlike Unity, the destroyed scripts get no OnDisable or OnDestroy message.
			MarkDestroyed(go);
		}
		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		// Instantiate: copies an object with its children and components and their field values;
		// references inside the copy point into the copy.
		internal static Object Clone(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			// Unlike Unity, whose Instantiate copies only serialized fields, every field of each
			// component is carried over here, private and non-serialized ones included, with plain
			// objects of the game's own types, arrays and lists copied rather than shared.
			foreach (object c in new List<object>(map.Values))
				if (c is Component) FixFields(c, map);
			copy.transform.mParent = null;
			copy.name = source.name + "(Clone)";
			AwakeTree(copy);
			return (Object)map[original];
		}
		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source);
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component cc = (Component)c.Copy();
				cc.gameObject = copy;
				MonoBehaviour b = cc as MonoBehaviour;
				if (b != null) { b.awoken = false; b.started = false; }
				copy.components.Add(cc);
				map[c] = cc;
				if (cc is Transform) copy.transform = (Transform)cc;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, map);
			return copy;
		}
		static void FixFields(object target, Dictionary<object, object> map)
		{
			for (Type t = target.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.FieldType.IsPrimitive && !f.FieldType.IsEnum && f.FieldType != typeof(string) && !f.FieldType.IsValueType)
						f.SetValue(target, CopyValue(f.GetValue(target), map));
		}
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v == null) return null;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (v is Object || v is string || v.GetType().IsValueType) return v;
			Delegate d = v as Delegate;
			if (d != null)
				return d.Target != null && map.TryGetValue(d.Target, out mapped) ? Delegate.CreateDelegate(d.GetType(), mapped, d.Method) : d;
			Array array = v as Array;
			if (array != null)
			{
				Array a = (Array)array.Clone();
				map[v] = a;
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
				return a;
			}
			IList list = v as IList;
			if (list != null)
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				map[v] = l;
				foreach (object item in list) l.Add(CopyValue(item, map));
				return l;
			}
			if (v.GetType().Assembly == typeof(object).Assembly) return v;
			object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
			map[v] = copy;
			FixFields(copy, map);
			return copy;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static float time;
		public static float unscaledDeltaTime;
		public static int frameCount;
	}
}
