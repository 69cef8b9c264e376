// A plain stand-in for the Unity engine, written from the calls that src/ makes. It is not the
// engine: it keeps the scene's objects, sends Start, Update and OnGUI by name each frame, and
// draws the GUI as lines of text. Engine.RunFrame plays the host's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		// A destroyed object leaves the scene, so no lookup or frame reaches it again.
		public static void Destroy(Object obj)
		{
			Engine.objects.Remove(obj as GameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class GameObject : Object
	{
		public string tag { get; set; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUISkin : Object { }

	public class GUIStyle { }

	public enum KeyCode { Escape }

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Application
	{
		/// <summary>Set by Quit; the caller of the frames reads it and stops.</summary>
		public static bool quitCalled;

		public static void Quit()
		{
			quitCalled = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.drawn.Add("Log " + message);
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static void Box(Rect position, string text) { Draw("Box", position, text); }

		public static void Label(Rect position, string text) { Draw("Label", position, text); }

		public static bool Button(Rect position, string text)
		{
			Rect screen = Draw("Button", position, text);
			// Only the first button drawn under the click takes it.
			if (Engine.click is Vector2 c && c.x >= screen.x && c.x < screen.x + screen.width
				&& c.y >= screen.y && c.y < screen.y + screen.height)
			{
				Engine.click = null;
				return true;
			}
			return false;
		}

		public static bool Button(Rect position, Texture image)
		{
			return Button(position, image == null ? "-" : image.name);
		}

		public static void BeginGroup(Rect position)
		{
			Rect screen = ToScreen(position);
			groups.Push(new Vector2(screen.x, screen.y));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		static Rect ToScreen(Rect r)
		{
			Vector2 origin = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			return new Rect(origin.x + r.x, origin.y + r.y, r.width, r.height);
		}

		// One line each: kind, screen rect, skin name (or -), text.
		static Rect Draw(string kind, Rect position, string text)
		{
			Rect r = ToScreen(position);
			Engine.drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1},{2} {3}x{4} {5} {6}",
				kind, r.x, r.y, r.width, r.height, skin == null ? "-" : skin.name, text));
			return r;
		}
	}

	/// <summary>
	/// The host's side of the stand-in: the scene's objects and the frame loop.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static List<string> drawn = new List<string>();
		internal static Vector2? click;
		internal static KeyCode? key;

		/// <summary>
		/// Runs one frame: Start to each component not yet started, then Update, then OnGUI to
		/// each live one. A component added during the frame starts on the next one. Returns the
		/// lines that the GUI drew and Debug.Log wrote.
		/// </summary>
		public static List<string> RunFrame(Vector2? click = null, KeyCode? key = null)
		{
			Engine.click = click;
			Engine.key = key;
			drawn = new List<string>();
			List<Component> components = objects.SelectMany(o => o.components).ToList();
			foreach (Component c in components.Where(c => !c.started))
			{
				c.started = true;
				Send(c, "Start");
			}
			foreach (string message in new[] { "Update", "OnGUI" })
			{
				foreach (Component c in components.Where(c => objects.Contains(c.gameObject)))
				{
					Send(c, message);
				}
			}
			GUI.skin = null;
			return drawn;
		}

		/// <summary>Empties the scene and clears the quit flag, for a fresh start.</summary>
		public static void Reset()
		{
			objects.Clear();
			Application.quitCalled = false;
		}

		static void Send(Component c, string message)
		{
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
