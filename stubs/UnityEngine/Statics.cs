// Stand-in for the Unity engine's static services (Time, Input, PlayerPrefs, Resources, Application,
// Debug, WWW) and attributes. PlayerPrefs is a plain text file; Resources gives blank placeholders
// for the art and prefabs that are not part of this code; the browser (OpenURL) and the shop
// statistics server (WWW) can't be had, so their requests are printed and nothing goes on the network.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
	}

	public static class Time
	{
		/// <summary>The frame runs at a steady 60 frames a second.</summary>
		public static float deltaTime
		{
			get { return 1f / 60f; }
		}
	}

	public enum TouchPhase
	{
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	/// <summary>The state of the current frame, set by the host's part (EventSystem) from the player's taps.</summary>
	public static class Input
	{
		private static bool mouseUp;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>The desktop stand-in has a mouse and no touch screen.</summary>
		public static int touchCount
		{
			get { return 0; }
		}

		public static Touch[] touches
		{
			get { return new Touch[0]; }
		}

		/// <summary>True for the one frame after the button was released.</summary>
		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		internal static void Release(Vector3 position)
		{
			mousePosition = position;
			mouseUp = true;
		}

		internal static void EndFrame()
		{
			mouseUp = false;
		}
	}

	/// <summary>A key=value line each, in the file PLAYERPREFS names, else playerprefs.txt; read on first use, written on every Set.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		private static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int split = line.IndexOf('=');
							if (split > 0)
							{
								values[line.Substring(0, split)] = line.Substring(split + 1);
							}
						}
					}
				}
				return values;
			}
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static float GetFloat(string key)
		{
			float value;
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		internal static void Reload()
		{
			values = null;
		}
	}

	/// <summary>Art and prefabs are not part of this code: each path gives a blank placeholder, the same one each time.</summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>A blank prefab, kept outside the scene.</summary>
		public static Object Load(string path)
		{
			return Load<GameObject>(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			string key = typeof(T).Name + ":" + path;
			Object asset;
			if (!loaded.TryGetValue(key, out asset))
			{
				if (typeof(T) == typeof(GameObject))
				{
					asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
				}
				else
				{
					asset = (Object)Activator.CreateInstance(typeof(T));
					asset.name = path;
				}
				loaded[key] = asset;
			}
			return (T)asset;
		}

		/// <summary>Placeholders take no memory worth freeing.</summary>
		public static void UnloadUnusedAssets()
		{
		}

		internal static void Clear()
		{
			loaded.Clear();
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer,
	}

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>The browser's stand-in: prints the page it would open.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("error: " + message);
		}
	}

	/// <summary>The request is recorded and printed; the statistics server can't be had.</summary>
	public class WWW
	{
		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			Console.WriteLine("GET " + url);
		}
	}
}
