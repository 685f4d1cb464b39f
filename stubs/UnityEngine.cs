// Stand-in for UnityEngine, the host engine, which is not rebuilt: only the members the menus call,
// with the engine's part done plainly so that the scripts run in a text host.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class MonoBehaviour : Object
	{
		// Calls the named method (Awake, Start) on this object, as Unity does for its messages.
		public void SendMessage(string methodName)
		{
			for(Type t = GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);

				if(m != null)
				{
					m.Invoke(this, null);
					return;
				}
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red { get { return new Color(1, 0, 0, 1); } }

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	// A blank placeholder: no art ships, a texture is only its name.
	public class Texture : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// Reads a text asset from the Resources folder beside the program; a missing asset is art,
		// which comes back as a blank placeholder texture of that name.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");

			if(File.Exists(file))
				return new TextAsset { name = path, text = File.ReadAllText(file) };

			return new Texture { name = path };
		}
	}

	public static class Application
	{
		// A fixed folder, so that a second run finds the save; tests point it at a folder of their own.
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "FootballTournament");
	}
}
