// Stands in for the Unity engine: the frame loop, scenes and triggers that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<MonoBehaviour> sleeping;
		internal static string pendingScene;
		internal static string activeScene = "";
		public static int frame { get; private set; }

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		// Every live object of the scene and the kept ones, in creation order.
		public static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed).ToList(); }

		internal static void Register(GameObject go) { objects.Add(go); }

		// Scene builders and prefab makers run with Awake held back until every object exists.
		public static void Build(Action make)
		{
			var outer = sleeping;
			sleeping = new List<MonoBehaviour>();
			make();
			var woken = sleeping;
			sleeping = outer;
			foreach (MonoBehaviour b in woken) Woken(b);
		}

		internal static void Woken(Component c)
		{
			if (!(c is MonoBehaviour b) || b.awoken || !b.gameObject.activeInHierarchy || b.gameObject.asset) return;
			if (sleeping != null) { sleeping.Add(b); return; }
			b.awoken = true;
			b.Send("Awake");
		}

		internal static void WakeTree(GameObject go)
		{
			foreach (Component c in go.components.ToList()) Woken(c);
			foreach (Transform t in go.transform.children.ToList()) WakeTree(t.gameObject);
		}

		// A prefab stays out of the scene: never updated, found or hit.
		public static void MakeAsset(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform t in go.transform.children) MakeAsset(t.gameObject);
		}

		internal static GameObject Clone(GameObject src, Transform parent)
		{
			var go = new GameObject(src.name + (parent is null ? "(Clone)" : "")) { tag = src.tag, layer = src.layer, activeSelfValue = src.activeSelfValue };
			go.transform.localScale = src.transform.localScale;
			go.transform.rotation = src.transform.rotation;
			go.transform.SetParent(parent);
			go.transform.localPosition = src.transform.localPosition;
			foreach (Component c in src.components)
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(go);
				copy.CopyFrom(c);
			}
			foreach (Transform t in src.transform.children) Clone(t.gameObject, go.transform);
			if (parent is null) WakeTree(go);
			return go;
		}

		internal static void MarkDestroy(GameObject go) { if (!doomed.Contains(go)) doomed.Add(go); }

		static void Kill(GameObject go)
		{
			foreach (Transform t in go.transform.children.ToList()) Kill(t.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.destroyed = true;
			objects.Remove(go);
		}

		static void Flush()
		{
			foreach (GameObject go in doomed.ToList())
			{
				if (go.destroyed) continue;
				if (!(go.transform.parent is null)) go.transform.parent.children.Remove(go.transform);
				Kill(go);
			}
			doomed.Clear();
		}

		public static void LoadScene(string name)
		{
			if (!scenes.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
			foreach (GameObject go in objects.ToList()) if (!go.kept && go.transform.parent is null) Kill(go);
			touching.Clear();
			activeScene = name;
			pendingScene = null;
			Build(scenes[name]);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		// One frame: triggers, Start for the new, Update for all active, then a queued scene change.
		public static void Step()
		{
			frame++;
			Triggers();
			Flush();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; b.Send("Start"); }
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) b.Send("Update");
			Flush();
			Input.EndFrame();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		static bool Related(Transform a, Transform b)
		{
			for (Transform t = a; !(t is null); t = t.parent) if (t == b) return true;
			for (Transform t = b; !(t is null); t = t.parent) if (t == a) return true;
			return false;
		}

		static void Triggers()
		{
			var boxes = Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			var all = new List<(BoxCollider2D, BoxCollider2D, string)>();
			var area = boxes.Select(b => { bool ok = b.Box(out float x0, out float y0, out float x1, out float y1); return (ok, x0, y0, x1, y1); }).ToList();
			for (int i = 0; i < boxes.Count; i++)
			{
				if (!area[i].ok) continue;
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (!area[j].ok) continue;
					var a = area[i]; var b = area[j];
					if (a.x0 < b.x1 && b.x0 < a.x1 && a.y0 < b.y1 && b.y0 < a.y1 && !Related(boxes[i].transform, boxes[j].transform))
					{
						var pair = (boxes[i], boxes[j]);
						now.Add(pair);
						all.Add((boxes[i], boxes[j], touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D"));
					}
				}
			}
			foreach (var pair in touching) if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) all.Add((pair.Item1, pair.Item2, "OnTriggerExit2D"));
			touching = now;
			foreach (var (a, b, message) in all)
			{
				Tell(a, b, message);
				Tell(b, a, message);
			}
		}

		static void Tell(BoxCollider2D self, BoxCollider2D other, string message)
		{
			if (self.destroyed || other.destroyed || doomed.Contains(self.gameObject)) return;
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (m.enabled && m.started) m.Send(message, other);
		}

		public static List<Collider2D> CollidersAt(Vector2 p, int mask)
		{
			var hits = new List<Collider2D>();
			foreach (GameObject go in Live())
				if (go.activeInHierarchy && ((1 << go.layer) & mask) != 0)
					foreach (BoxCollider2D c in go.components.OfType<BoxCollider2D>())
						if (c.enabled && c.Box(out float x0, out float y0, out float x1, out float y1) && x0 <= p.x && p.x <= x1 && y0 <= p.y && p.y <= y1)
							hits.Add(c);
			return hits;
		}
	}

	public static class Physics2D
	{
		// The last made collider under the point: it is drawn on top.
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1)
		{
			return Engine.CollidersAt(point, layerMask).LastOrDefault();
		}
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>
		/// No touch is ever reported here: touchSupported is false and touchCount is 0, while Unity
		/// reports the device's touch support and current touches.
		/// </summary>
		public static bool touchSupported { get { return false; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		static bool click;
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

		// The host's side.
		public static void Click(Vector3 at) { mousePosition = at; click = true; }
		public static void SetAxis(string name, float v) { axes[name] = v; }
		public static void SetButton(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
		internal static void EndFrame()
		{
			click = false;
			before.Clear();
			before.UnionWith(held);
		}

		/// <summary>
		/// Only button 0 can be down here, and only in the frame of a host Click, while Unity
		/// reports whichever mouse button was pressed.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && click; }
		/// <summary>
		/// An axis that was never set reads 0 here, while Unity throws an ArgumentException for an
		/// axis not set up in its Input Manager; for unknown buttons, GetButton and GetButtonDown
		/// likewise return false here instead of throwing.
		/// </summary>
		public static float GetAxisRaw(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return held.Contains(name) && !before.Contains(name); }
	}

	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string>();
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public static class PlayerPrefs
	{
		// The host names the file; without one the keys live only in memory.
		public static string path;
		static Dictionary<string, int> keys;

		static Dictionary<string, int> Keys()
		{
			if (keys != null) return keys;
			keys = new Dictionary<string, int>();
			if (path != null && System.IO.File.Exists(path))
				foreach (string line in System.IO.File.ReadAllLines(path))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0) keys[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
				}
			return keys;
		}
		public static void SetInt(string key, int value) { Keys()[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return Keys().TryGetValue(key, out int v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Keys().ContainsKey(key); }
		/// <summary>
		/// Keys reach the file only on Save and only when path is set, while Unity also writes its
		/// preferences when the application quits.
		/// </summary>
		public static void Save()
		{
			if (path != null) System.IO.File.WriteAllLines(path, Keys().OrderBy(k => k.Key).Select(k => k.Key + "=" + k.Value));
		}
	}

	public static class Resources
	{
		// Text assets are read from this folder; prefabs are registered by the host.
		public static string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static void Register(string path, GameObject prefab) { Engine.MakeAsset(prefab); prefabs[path] = prefab; }

		public static Object Load(string path)
		{
			if (prefabs.TryGetValue(path, out GameObject go)) return go;
			// Only .csv and .txt files are found as text assets here, while Unity's Resources also
			// loads other text extensions such as .json, .xml and .bytes.
			foreach (string ext in new[] { ".csv", ".txt" })
			{
				string file = System.IO.Path.Combine(folder, path + ext);
				if (System.IO.File.Exists(file)) return new TextAsset { name = path, text = System.IO.File.ReadAllText(file) };
			}
			return null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.pendingScene = name; }
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		internal override void CopyFrom(Component src) { text = ((Text)src).text; }
	}
}
