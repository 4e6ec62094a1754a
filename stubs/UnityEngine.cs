// A plain stand-in for the Unity engine, which hosts the level scripts in src/. It is not the engine:
// it holds only the members that the scripts call, and an Engine class that plays the part of the
// engine's player loop. No renderer, no physics, no audio, no real scenes: a host (example/, tests/)
// builds each scene's objects and steps the frames; GUI calls record what a frame draws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// The script joins the scene that is loaded: the engine starts it on the next frame.
		public MonoBehaviour AddComponent(Type type)
		{
			var script = (MonoBehaviour)Activator.CreateInstance(type);
			Engine.scripts.Add(script);
			return script;
		}
	}

	public class MonoBehaviour : Object
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { due = Math.Round(Engine.time + time, 6), target = this, method = methodName });
		}

		public static void print(object message)
		{
			Engine.log.Add("printed: " + message);
		}
	}

	public class Texture : Object { }

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return string.Format("({0:0.#}, {1:0.#}, {2:0.#} x {3:0.#})", x, y, width, height);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}
	}

	public enum KeyCode { Z }

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return GetKey(key.ToString());
		}

		public static bool GetKey(string name)
		{
			return Engine.held.Contains(name.ToLowerInvariant());
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			Engine.log.Add("scene " + index + " asked for");
			Engine.sceneAsked = index;
		}

		public static void CaptureScreenshot(string filename, int superSize)
		{
			Engine.screenshots.Add(new KeyValuePair<string, int>(filename, superSize));
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			Engine.log.Add("saved " + key + " = " + value);
		}

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add(new Engine.Item { what = "label \"" + text + "\"", rect = position });
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.drawn.Add(new Engine.Item { what = "texture " + image.name, rect = position });
		}

		// True in the pass where the frame's click falls inside the button; the button takes the click.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add(new Engine.Item { what = "button " + style.name, rect = position });
			float[] click = Engine.click;
			if (click == null || click[0] < position.x || click[0] >= position.x + position.width || click[1] < position.y || click[1] >= position.y + position.height)
				return false;
			Engine.click = null;
			return true;
		}
	}

	public enum AndroidActivityIndicatorStyle { DontShow, Large }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value)
		{
			style = value;
		}

		public static void StartActivityIndicator()
		{
			Engine.log.Add("loading indicator started (" + style + ")");
		}
	}

	// The engine's player loop, for a host: it loads scenes, steps frames and reports what happened.
	public static class Engine
	{
		public struct Item
		{
			public string what;
			public Rect rect;

			public override string ToString()
			{
				return what + " at " + rect;
			}
		}

		internal class Call
		{
			public double due;
			public MonoBehaviour target;
			public string method;
		}

		public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		public static readonly List<Item> drawn = new List<Item>();
		// What happened since the host last cleared it: saves, the indicator, screenshots, scenes asked for, prints.
		public static readonly List<string> log = new List<string>();
		public static readonly HashSet<string> held = new HashSet<string>();
		public static float[] click;
		// The host builds the scene of this build index once the engine has unloaded the last one.
		public static Action<int> buildScene;
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<KeyValuePair<string, int>> screenshots = new List<KeyValuePair<string, int>>();
		internal static int? sceneAsked;
		internal static double time;

		public static void LoadScene(int index)
		{
			scripts.Clear();
			invokes.Clear();
			Application.loadedLevel = index;
			buildScene(index);
		}

		// One frame: Start for new scripts, Update, the Invoke calls come due, one OnGUI pass, then the
		// screenshots asked for and the scene change. The click and the held keys last this frame only.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			// Kept to the microsecond, so that 0.02-s frames add up to whole seconds.
			time = Math.Round(time + deltaTime, 6);
			foreach (var script in scripts.ToArray())
			{
				if (!script.started)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (var script in scripts.ToArray())
				Send(script, "Update");
			var due = invokes.Where(c => c.due <= time).OrderBy(c => c.due).ToList();
			invokes.RemoveAll(c => c.due <= time);
			foreach (var call in due)
				Send(call.target, call.method);
			drawn.Clear();
			foreach (var script in scripts.ToArray())
				Send(script, "OnGUI");
			click = null;
			held.Clear();
			foreach (var shot in screenshots)
			{
				File.WriteAllLines(shot.Key, new[] { "screenshot, size x" + shot.Value + " (no renderer: the frame's drawn items)" }.Concat(drawn.Select(d => d.ToString())));
				log.Add("screenshot " + shot.Key + " written, size x" + shot.Value);
			}
			screenshots.Clear();
			if (sceneAsked != null)
			{
				int index = sceneAsked.Value;
				sceneAsked = null;
				LoadScene(index);
			}
		}

		static void Send(MonoBehaviour script, string method)
		{
			var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (found != null)
				found.Invoke(script, null);
		}
	}
}
