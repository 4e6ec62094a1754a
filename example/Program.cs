// Starts a level scene on the engine stand-in (stubs/UnityEngine.cs) and plays it with typed commands:
// dotnet run --project example -- N, for the scene of build index N (3 … 8).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const float frame = 0.02f;
	public static MonoBehaviour level;
	public static GameObject player;
	public static GameObject cam;
	public static bool ended;
	static bool fresh;

	public static int Main(string[] args)
	{
		int index;
		if (args.Length != 1 || !int.TryParse(args[0], out index) || index < 3 || index > 8)
		{
			Console.WriteLine("usage: dotnet run --project example -- N   (N: the level scene's build index, 3 … 8)");
			return 1;
		}
		Start(index);
		Console.WriteLine("Scene " + index + " loaded. Commands: wait S, click X Y, key K, set FIELD VALUE.");
		Report();
		string line;
		while (!ended && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (FormatException e)
			{
				Console.WriteLine(e.Message);
				continue;
			}
			Report();
		}
		if (ended)
			Console.WriteLine("Scene " + Application.loadedLevel + " is not a level of this code (0 is the main menu): the end.");
		return 0;
	}

	// Loads the scene and plays its first frame.
	public static void Start(int index)
	{
		Engine.buildScene = Build;
		Engine.LoadScene(index);
		Step();
	}

	// Plays one frame; a scene that it loads plays its first frame too, so that its Start has run.
	static void Step()
	{
		do
		{
			fresh = false;
			Engine.Step(frame);
		}
		while (fresh && !ended);
	}

	// Builds the scene as the editor would: player, cam, the skin's 16 styles, blank placeholder
	// textures, and the level script with its fields set. Any other scene ends the program.
	static void Build(int index)
	{
		Type type = typeof(Score).Assembly.GetType("TimerClass" + index);
		ended = type == null;
		fresh = true;
		if (ended)
			return;
		player = new GameObject("player");
		cam = new GameObject("cam");
		level = new GameObject("level").AddComponent(type);
		type.GetField("player").SetValue(level, player);
		type.GetField("cam").SetValue(level, cam);
		type.GetField("guiSkin").SetValue(level, new GUISkin { customStyles = Enumerable.Range(0, 16).Select(i => new GUIStyle { name = i.ToString() }).ToArray() });
		foreach (var name in new[] { "time", "missioncomplete", "levelfail", "levelfail1", "objective_level2", "objective2" })
			type.GetField(name).SetValue(level, new Texture { name = name });
	}

	public static void Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "wait" && words.Length == 2)
			Wait(Number(words[1]));
		else if (command == "click" && words.Length == 3)
		{
			Engine.click = new[] { Number(words[1]), Number(words[2]) };
			Step();
		}
		else if (command == "key" && words.Length == 2)
		{
			Engine.held.Add(words[1].ToLowerInvariant());
			Step();
		}
		else if (command == "set" && words.Length == 3)
			Set(words[1], words[2]);
		else
			throw new FormatException("cannot read the command '" + string.Join(" ", words) + "': wait S, click X Y, key K or set FIELD VALUE");
	}

	// Plays S seconds in frames of 0.02 s, until a scene outside this code is asked for.
	static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / frame); i > 0 && !ended; i--)
			Step();
	}

	// Sets a field of the level script, static or not, or Script.field of another script, as the
	// editor's inspector does; a field of another kind than bool, int, float or string is refused.
	static void Set(string field, string value)
	{
		string[] parts = field.Split('.');
		Type type = parts.Length == 2 ? typeof(Score).Assembly.GetType(parts[0]) : level.GetType();
		var found = type == null || parts.Length > 2 ? null : type.GetField(parts[parts.Length - 1]);
		if (found == null || Type.GetTypeCode(found.FieldType) == TypeCode.Object)
			throw new FormatException("cannot set '" + field + "': no such field of a plain value");
		object converted;
		try
		{
			converted = Convert.ChangeType(value, found.FieldType, CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
			throw new FormatException("cannot read '" + value + "' as " + found.FieldType.Name + " for " + field);
		}
		found.SetValue(found.IsStatic ? null : level, converted);
	}

	static float Number(string text)
	{
		float value;
		if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < 0)
			throw new FormatException("cannot read '" + text + "' as a number of 0 or more");
		return value;
	}

	// The last frame's drawn items, player and cam, and what happened since the last report.
	static void Report()
	{
		foreach (var item in Engine.drawn)
			Console.WriteLine("  " + item);
		if (!ended)
			Console.WriteLine("  player " + (player.activeSelf ? "on" : "off") + ", cam " + (cam.activeSelf ? "on" : "off"));
		foreach (var group in Engine.log.GroupBy(entry => entry))
			Console.WriteLine("* " + group.Key + (group.Count() > 1 ? " (" + group.Count() + " times)" : ""));
		Engine.log.Clear();
	}
}
