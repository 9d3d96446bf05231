// Stand-in for Unity's scene and prefab loading (not a Unity API). A scene or prefab file is a plain list of the
// objects that the scripts look up or bind, one line each:
//   Path/Of/Object [tag=MainCamera] [inactive]: Component, Component(field=value, other=Path/Of/Other)
// A value naming a path binds a GameObject, Transform or component field to that object; other values are parsed
// into the field's type. Lines starting with # are comments. Instantiate copies objects the same way. A component
// whose class the build lacks is left out with a warning, as Unity loads an object whose script is missing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	internal static class SceneFile
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Builds the objects of a file; live objects join the scene and wake, a prefab's stay an asset.
		/// Returns the first root object.</summary>
		public static GameObject Build(string[] lines, bool live)
		{
			Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
			List<KeyValuePair<Component, string>> bindings = new List<KeyValuePair<Component, string>>();
			List<GameObject> roots = new List<GameObject>();
			HashSet<string> missing = new HashSet<string>();
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int colon = line.IndexOf(':');
				string head = (colon < 0 ? line : line.Substring(0, colon)).Trim();
				string tail = colon < 0 ? string.Empty : line.Substring(colon + 1).Trim();
				bool inactive = false;
				string tag = null;
				while (head.EndsWith("]"))
				{
					int open = head.LastIndexOf('[');
					string flag = head.Substring(open + 1, head.Length - open - 2);
					if (flag == "inactive") inactive = true;
					else if (flag.StartsWith("tag=")) tag = flag.Substring(4);
					head = head.Substring(0, open).Trim();
				}
				GameObject go = Make(head, byPath, roots, live);
				if (inactive) go.activeSelfValue = false;
				if (null != tag) go.tag = tag;
				foreach (string spec in SplitTop(tail, ','))
				{
					int paren = spec.IndexOf('(');
					string typeName = (paren < 0 ? spec : spec.Substring(0, paren)).Trim();
					Type type = Player.FindType(typeName, false);
					if (null == type)
					{
						// as Unity does with a script that the build lacks: the object loads without it (told once a file)
						if (missing.Add(typeName))
							Debug.LogWarning("The referenced script " + typeName + " (on " + head + " ...) is missing!");
						continue;
					}
					Component c = go.AddComponentInternal(type);
					if (paren >= 0) bindings.Add(new KeyValuePair<Component, string>(c, spec.Substring(paren + 1, spec.LastIndexOf(')') - paren - 1)));
				}
			}
			foreach (KeyValuePair<Component, string> binding in bindings)
			{
				foreach (string assignment in SplitTop(binding.Value, ','))
				{
					int eq = assignment.IndexOf('=');
					string field = assignment.Substring(0, eq).Trim();
					string value = assignment.Substring(eq + 1).Trim();
					FieldInfo info = FindField(binding.Key.GetType(), field);
					info.SetValue(binding.Key, Parse(info.FieldType, value, byPath));
				}
			}
			if (live)
			{
				foreach (GameObject root in roots)
					WakeAll(root);
			}
			return roots.Count > 0 ? roots[0] : null;
		}

		static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; null != t; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Fields | BindingFlags.DeclaredOnly);
				if (null != f) return f;
			}
			throw new InvalidOperationException("no field " + name + " in " + type.Name);
		}

		static GameObject Make(string path, Dictionary<string, GameObject> byPath, List<GameObject> roots, bool live)
		{
			if (byPath.TryGetValue(path, out GameObject found)) return found;
			int slash = path.LastIndexOf('/');
			GameObject go = new GameObject(path.Substring(slash + 1), live);
			if (slash < 0) roots.Add(go);
			else go.transform.SetParent(Make(path.Substring(0, slash), byPath, roots, live).transform, false);
			byPath[path] = go;
			return go;
		}

		static List<string> SplitTop(string text, char separator)
		{
			List<string> parts = new List<string>();
			int depth = 0, start = 0;
			for (int i = 0; i <= text.Length; i++)
			{
				if (i == text.Length || (text[i] == separator && depth == 0))
				{
					string part = text.Substring(start, i - start).Trim();
					if (part.Length > 0) parts.Add(part);
					start = i + 1;
				}
				else if (text[i] == '(') depth++;
				else if (text[i] == ')') depth--;
			}
			return parts;
		}

		static object Parse(Type type, string value, Dictionary<string, GameObject> byPath)
		{
			if (type.IsArray)
			{
				List<string> items = SplitTop(value, '|');
				Array array = Array.CreateInstance(type.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++)
					array.SetValue(Parse(type.GetElementType(), items[i], byPath), i);
				return array;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (false == byPath.TryGetValue(value, out GameObject go))
				{
					if (type == typeof(AudioClip)) return new AudioClip { name = value };
					throw new InvalidOperationException("no object " + value);
				}
				if (type == typeof(GameObject)) return go;
				return go.GetComponent(type);
			}
			if (type == typeof(string)) return value;
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(Vector3))
			{
				string[] xyz = value.Split(' ');
				return new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture));
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		static void WakeAll(GameObject go)
		{
			if (false == go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && false == b.destroyed) Player.Wake(b);
			foreach (Transform child in go.transform.Children())
				WakeAll(child.gameObject);
		}

		/// <summary>Copies an object with its children and components, as Instantiate does.</summary>
		public static GameObject Copy(GameObject original, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			foreach (Object o in map.Values)
			{
				if (o is not Component c || c is Transform) continue;
				for (Type t = c.GetType(); null != t && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(c) is Object value && map.TryGetValue(value, out Object mapped)) f.SetValue(c, mapped);
						// Unity does not serialize a dictionary: the copy has its own, empty one
						else if (f.GetValue(c) is IDictionary table) f.SetValue(c, Activator.CreateInstance(table.GetType()));
					}
				}
			}
			if (null != (object)parent) copy.transform.SetParent(parent, false);
			WakeAll(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name + (null == (object)original.transform.parent ? "(Clone)" : string.Empty), true);
			go.activeSelfValue = original.activeSelfValue;
			go.tag = original.tag;
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.CloneMembers();
				copy.gameObjectValue = go;
				if (copy is MonoBehaviour b)
				{
					b.coroutines = new List<Coroutine>();
					b.awoken = false;
					b.started = false;
				}
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform.children)
				CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}
	}
}
