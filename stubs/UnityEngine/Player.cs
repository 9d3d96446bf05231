// Stand-in for the Unity player's main loop (not a Unity API): it keeps every live GameObject, calls the messages
// that Unity calls (Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnDisable, OnDestroy), steps coroutines and
// Invoke calls, and loads scene files. The host (run/) and the tests call RunFrame once per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> lateDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Object> pendingDestroys = new List<Object>();
		static readonly List<Action> pendingLoads = new List<Action>();

		/// <summary>Frames run since the start.</summary>
		public static int frameCount;

		/// <summary>The name of the game scripts' assembly.</summary>
		public static string scriptAssembly = "Game";

		/// <summary>The frame time that each frame advances Time.time by.</summary>
		public static float frameTime = 1f / 30f;

		/// <summary>Clears every object and all of the engine's state, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			invocations.Clear();
			lateDestroys.Clear();
			pendingDestroys.Clear();
			pendingLoads.Clear();
			frameCount = 0;
			Time.Reset();
			Application.loadedLevelName = string.Empty;
			Application.quitRequested = false;
			Input.Reset();
			GUI.Reset();
		}

		/// <summary>Loads the first scene, as the player does at its start.</summary>
		public static void Start(string firstScene)
		{
			Reset();
			LoadScene(firstScene, false);
		}

		/// <summary>Runs one frame.</summary>
		public static void RunFrame()
		{
			// No FixedUpdate is called in this loop and there is no physics step, unlike Unity's
			// player loop.
			Time.Advance(frameTime);
			foreach (Action load in TakeAll(pendingLoads))
				load();

			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started || false == Running(b)) continue;
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Running(b)) Call(b, "Update");
			RunInvocations();
			foreach (MonoBehaviour b in Behaviours())
				StepCoroutines(b);
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Running(b)) Call(b, "LateUpdate");
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Running(b)) Call(b, "OnGUI");
			for (int i = lateDestroys.Count - 1; i >= 0; i--)
			{
				if (lateDestroys[i].Value > Time.time) continue;
				pendingDestroys.Add(lateDestroys[i].Key);
				lateDestroys.RemoveAt(i);
			}
			foreach (Object o in TakeAll(pendingDestroys))
				DestroyNow(o);
			Input.EndFrame();
			frameCount++;
		}

		/// <summary>Runs frames until the condition holds or the count runs out; true when it held.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition()) return true;
				RunFrame();
			}
			return condition();
		}

		static List<T> TakeAll<T>(List<T> list)
		{
			List<T> taken = new List<T>(list);
			list.Clear();
			return taken;
		}

		internal static IEnumerable<GameObject> AllObjects()
		{
			return objects.Where(o => false == o.destroyed).ToList();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToList())
				foreach (Component c in go.components)
					if (c is MonoBehaviour b && false == b.destroyed) list.Add(b);
			return list;
		}

		static bool Running(Behaviour b)
		{
			return false == b.destroyed && b.enabledValue && b.gameObject.activeInHierarchy;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in AllObjects())
			{
				if (false == go.activeInHierarchy || go.name != parts[0]) continue;
				if (fromRoot && null != (object)go.transform.parent) continue;
				Transform found = parts.Length == 1 ? go.transform : go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (null != (object)found && found.gameObject.activeInHierarchy) return found.gameObject;
			}
			return null;
		}

		#region Messages
		internal static Type FindType(string name, bool required = true)
		{
			// the scripts' assembly, as the player loads Assembly-CSharp
			Assembly.Load(new AssemblyName(scriptAssembly));
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name, false) ?? assembly.GetType("UnityEngine." + name, false);
				if (null != type) return type;
			}
			if (false == required) return null;
			throw new InvalidOperationException("no component class " + name);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; null != t && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) return m;
			}
			return null;
		}

		static object Call(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo method = FindMethod(b.GetType(), name);
			if (null == method) return null;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			try
			{
				object result = method.Invoke(b, args);
				if (result is IEnumerator routine) StartCoroutine(b, routine, name);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// The object's active state is not checked, so an inactive object gets the message too;
		/// Unity sends no messages to inactive objects.
		/// </summary>
		internal static bool SendMessage(GameObject go, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.components.ToList())
			{
				if (c is MonoBehaviour b && false == b.destroyed && null != FindMethod(b.GetType(), methodName))
				{
					received = true;
					Call(b, methodName, value);
				}
			}
			if (false == received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			return received;
		}
		#endregion

		#region Life cycle
		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b && c.gameObject.activeInHierarchy)
				Wake(b);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (false == b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (Running(b)) Call(b, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool before)
		{
			bool now = go.activeInHierarchy;
			if (before == now) return;
			foreach (GameObject child in Hierarchy(go))
			{
				if (false == child.activeSelfValue) continue;
				foreach (Component c in child.components.ToList())
				{
					if (c is not MonoBehaviour b || b.destroyed) continue;
					if (now) Wake(b);
					else if (b.awoken && b.enabledValue)
					{
						b.coroutines.Clear();
						Call(b, "OnDisable");
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour behaviour)
		{
			if (behaviour is not MonoBehaviour b || false == b.gameObject.activeInHierarchy) return;
			if (b.enabledValue) Wake(b);
			else Call(b, "OnDisable");
		}

		static List<GameObject> Hierarchy(GameObject go)
		{
			List<GameObject> list = new List<GameObject> { go };
			foreach (Transform child in go.transform.children)
				if (child.gameObject.activeSelfValue) list.AddRange(Hierarchy(child.gameObject));
			return list;
		}

		internal static void Destroy(Object obj)
		{
			if (null != (object)obj && false == pendingDestroys.Contains(obj)) pendingDestroys.Add(obj);
		}

		internal static void DestroyLater(Object obj, float delay)
		{
			lateDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.Children())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList())
					DestroyComponent(c);
				go.destroyed = true;
				if (null != (object)go.transform.parent) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (Running(b)) Call(b, "OnDisable");
				if (b.awoken) Call(b, "OnDestroy");
				b.coroutines.Clear();
				invocations.RemoveAll(i => i.owner == b);
			}
			c.destroyed = true;
		}
		#endregion

		#region Coroutines and Invoke
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, methodName = methodName };
			c.stack.Push(routine);
			owner.coroutines.Add(c);
			Step(c);
			return c;
		}

		static void StepCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in b.coroutines.ToList())
			{
				// A disabled behaviour's coroutines pause here until it is enabled again; in
				// Unity, disabling a behaviour leaves its coroutines running, and only
				// deactivating its object stops them.
				if (false == Running(b)) return;
				if (false == c.done && false == Waiting(c)) Step(c);
			}
			b.coroutines.RemoveAll(c => c.done);
		}

		static bool Waiting(Coroutine c)
		{
			switch (c.waitingFor)
			{
				case WaitForSeconds w: return Time.time < w.until;
				case AsyncOperation a: return false == a.isDone;
				case Coroutine inner: return false == inner.done;
				case WWW w: return false == w.isDone;
				// Any other yielded value resumes at the next frame's coroutine step, so a
				// WaitForEndOfFrame, if one is yielded, waits a whole frame, where Unity resumes
				// it at the end of the same frame.
				default: return false;
			}
		}

		static void Step(Coroutine c)
		{
			c.waitingFor = null;
			while (c.stack.Count > 0 && false == c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.done = true;
					return;
				}
				if (false == more)
				{
					c.stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					c.stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds w) w.until = Time.time + w.seconds;
				c.waitingFor = current;
				return;
			}
			c.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			invocations.Add(new Invocation { owner = owner, methodName = methodName, time = Time.time + time });
		}

		static void RunInvocations()
		{
			foreach (Invocation i in invocations.ToList())
			{
				if (i.time > Time.time || false == invocations.Contains(i)) continue;
				invocations.Remove(i);
				if (Running(i.owner)) Call(i.owner, i.methodName);
			}
		}
		#endregion

		#region Scenes
		/// <summary>Queues a scene to load at the start of the next frame, as Unity does.</summary>
		internal static AsyncOperation QueueLoad(string sceneName, bool additive)
		{
			AsyncOperation operation = new AsyncOperation();
			pendingLoads.Add(() =>
			{
				LoadScene(sceneName, additive);
				operation.isDone = true;
			});
			return operation;
		}

		static void LoadScene(string sceneName, bool additive)
		{
			if (false == additive)
			{
				foreach (GameObject go in AllObjects())
				{
					if (null == (object)go.transform.parent && false == go.keepOnLoad) DestroyNow(go);
				}
				Application.loadedLevelName = sceneName;
			}
			string path = Path.Combine(Resources.Folder, "Scenes", sceneName + ".txt");
			if (false == File.Exists(path)) throw new FileNotFoundException("no scene file " + path);
			SceneFile.Build(File.ReadAllLines(path), true);
		}

		internal static Object Clone(Object original, Transform parent)
		{
			if (original is GameObject go) return SceneFile.Copy(go, parent);
			if (original is Component c) return SceneFile.Copy(c.gameObject, parent).GetComponent(c.GetType());
			return original;
		}
		#endregion
	}
}
