// A stand-in for the Unity engine, not the engine: only the members that the menu scripts call,
// and a text player that runs their scenes frame by frame from typed commands and prints what
// each frame draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		internal List<IEnumerator> coroutines = new List<IEnumerator>();

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// Runs to the first yield at once; the player resumes it on later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
				coroutines.Add(routine);
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public class Texture
	{
		public string name;
	}

	public class Texture2D : Texture
	{
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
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
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			TextPlayer.Draw("texture " + (image?.name ?? "none"), position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			TextPlayer.Draw("label \"" + text + "\"", position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			TextPlayer.Draw("button " + (style.normal.background?.name ?? "none"), position);
			return TextPlayer.Take(position);
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class AudioListener
	{
		// The master volume, 1 at each start of the player.
		public static float volume;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return TextPlayer.escape;
		}
	}

	public static class Application
	{
		// Unity takes it from the player settings; here it is the name of the running program's assembly.
		public static string bundleIdentifier
		{
			get { return TextPlayer.scenes[0].script.Assembly.GetName().Name; }
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.FindIndex(TextPlayer.scenes, scene => scene.name == name), name);
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(index, index.ToString());
		}

		static void LoadLevel(int index, string said)
		{
			Console.WriteLine("LoadLevel " + said);
			TextPlayer.next = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			TextPlayer.quit = true;
		}
	}

	// Ints by key, kept in PlayerPrefs.txt in the working folder, one key=value a line.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values = File.Exists(file)
			? File.ReadLines(file).Where(line => line.Contains('=')).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Resources
	{
		// A texture from the Resources folder beside the build, null where there is none.
		public static object Load(string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
		}
	}

	public enum AndroidActivityIndicatorStyle { Small }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Handheld.style = style;
		}

		public static void StartActivityIndicator()
		{
			Console.WriteLine("StartActivityIndicator " + style);
		}
	}

	// Loads the build's scenes and runs a frame for each typed command: click X Y, esc, quit.
	public static class TextPlayer
	{
		internal static (string name, Type script)[] scenes;
		internal static int next;
		internal static bool escape, quit;
		static MonoBehaviour script;
		static bool click;
		static int clickX, clickY;

		public static void Run(string[] args, params (string name, Type script)[] build)
		{
			scenes = build;
			Screen.width = args.Length > 1 ? int.Parse(args[0]) : 800;
			Screen.height = args.Length > 1 ? int.Parse(args[1]) : 480;
			quit = false;
			AudioListener.volume = 1;
			Load(0);
			string line;
			while(!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				click = words.Length == 3 && words[0] == "click" && int.TryParse(words[1], out clickX) && int.TryParse(words[2], out clickY);
				escape = line.Trim() == "esc";
				Frame();
			}
		}

		// Drops the scene's script, starts the new one with its public fields filled as the scene
		// would, and runs its first frame.
		static void Load(int index)
		{
			next = -1;
			script = scenes[index].script == null ? null : (MonoBehaviour)Activator.CreateInstance(scenes[index].script);
			if(script != null)
			{
				foreach(var field in script.GetType().GetFields())
				{
					if(field.FieldType == typeof(GUIStyle))
						field.SetValue(script, new GUIStyle());
					else if(typeof(Texture).IsAssignableFrom(field.FieldType))
						field.SetValue(script, new Texture2D { name = field.Name });
				}
				Call("Start");
			}
			Frame();
		}

		static void Frame()
		{
			if(script != null)
			{
				Call("Update");
				script.coroutines.RemoveAll(routine => !routine.MoveNext());
				Call("OnGUI");
			}
			click = escape = false;
			if(next >= 0)
				Load(next);
		}

		static void Call(string method)
		{
			script.GetType().GetMethod(method)?.Invoke(script, null);
		}

		internal static void Draw(string what, Rect r)
		{
			Console.WriteLine(what + " " + Math.Round(r.x) + "," + Math.Round(r.y) + "," + Math.Round(r.width) + "," + Math.Round(r.height));
		}

		// The first button drawn that holds the frame's click takes it.
		internal static bool Take(Rect r)
		{
			bool hit = click && clickX >= r.x && clickX < r.x + r.width && clickY >= r.y && clickY < r.y + r.height;
			if(hit)
				click = false;
			return hit;
		}
	}
}
