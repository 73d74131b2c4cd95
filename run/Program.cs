// The start: does the host's part of the engine. It makes the scene root "Container" with
// MainManager, then runs the commands read from standard input, one a line ('#' starts a comment):
//   frames N                              run N frames
//   click PATH COMPONENT METHOD [ARG...]  what a button's OnClick does: call that public method
//   press PATH X Y / release X Y          pointer down on PATH, pointer up
//   drag PATH DX DY                       a drag on PATH with that delta
//   show PATH                             print the subtree: path, active flag, position, scale, Text,
//                                         Image, SpriteRenderer; a missing path is told, not made
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		new GameObject("Container").AddComponent<MainManager>();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words[0])
			{
				case "frames":
					for (int i = int.Parse(words[1]); i > 0; i--)
					{
						Engine.Frame();
					}
					break;
				case "click":
					Click(Find(words[1]), words[2], words[3], words[4..]);
					break;
				case "press":
					EventSystem.Press(Find(words[1]), new Vector2(Number(words[2]), Number(words[3])));
					break;
				case "release":
					EventSystem.Release(new Vector2(Number(words[1]), Number(words[2])));
					break;
				case "drag":
					EventSystem.Drag(Find(words[1]), new Vector2(Number(words[2]), Number(words[3])));
					break;
				case "show":
					Transform shown = Existing(words[1]);
					if (shown == null)
					{
						Console.WriteLine(words[1] + " is not there");
					}
					else
					{
						Show(shown, words[1]);
					}
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
	}

	private static GameObject Find(string path)
	{
		int split = path.IndexOf('/');
		GameObject root = GameObject.Find(split < 0 ? path : path.Substring(0, split));
		return split < 0 ? root : root.transform.FindChild(path.Substring(split + 1)).gameObject;
	}

	/// <summary>The object at this path, or null where it is missing; unlike Find, it makes nothing.</summary>
	private static Transform Existing(string path)
	{
		int split = path.IndexOf('/');
		GameObject root = GameObject.Find(split < 0 ? path : path.Substring(0, split));
		if (root == null || split < 0)
		{
			return root != null ? root.transform : null;
		}
		return root.transform.Find(path.Substring(split + 1));
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	private static void Click(GameObject target, string componentName, string methodName, string[] args)
	{
		Type type = typeof(MainManager).Assembly.GetType(componentName, true);
		Component component = target.GetComponent(type);
		foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
		{
			ParameterInfo[] parameters = method.GetParameters();
			if (method.Name != methodName || parameters.Length < args.Length)
			{
				continue;
			}
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				values[i] = i < args.Length ? Parse(args[i], parameters[i].ParameterType) : parameters[i].DefaultValue;
			}
			object result = method.Invoke(method.IsStatic ? null : component, values);
			if (method.ReturnType != typeof(void))
			{
				Console.WriteLine("= " + (result is IDictionary ? Entries((IDictionary)result) : result));
			}
			return;
		}
		Console.WriteLine("no method " + componentName + "." + methodName + " taking " + args.Length + " arguments");
	}

	private static object Parse(string text, Type type)
	{
		if (type.IsEnum)
		{
			return Enum.Parse(type, text);
		}
		if (type == typeof(string))
		{
			return text;
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>A table's entries (a goods or monster entry) on one line, sorted by key.</summary>
	private static string Entries(IDictionary table)
	{
		System.Collections.Generic.List<string> entries = new System.Collections.Generic.List<string>();
		foreach (DictionaryEntry entry in table)
		{
			entries.Add(entry.Key + "=" + Convert.ToString(entry.Value, CultureInfo.InvariantCulture).Replace("\n", "\\n"));
		}
		entries.Sort(string.CompareOrdinal);
		return "{" + string.Join(", ", entries) + "}";
	}

	private static void Show(Transform transform, string path)
	{
		string line = path + " active=" + transform.gameObject.activeSelf + " pos=" + transform.localPosition;
		if (transform.localScale != Vector3.one)
		{
			Vector3 scale = transform.localScale;
			line += string.Format(CultureInfo.InvariantCulture, " scale=({0:F2}, {1:F2}, {2:F2})", scale.x, scale.y, scale.z);
		}
		foreach (Text text in transform.gameObject.GetComponents<Text>())
		{
			line += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
		}
		foreach (Image image in transform.gameObject.GetComponents<Image>())
		{
			line += " sprite=" + (image.sprite != null ? image.sprite.name : "none") + " color=" + image.color;
		}
		foreach (SpriteRenderer renderer in transform.gameObject.GetComponents<SpriteRenderer>())
		{
			line += " renderer=" + (renderer.sprite != null ? renderer.sprite.name : "none");
		}
		Console.WriteLine(line);
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			Show(child, path + "/" + child.name);
		}
	}
}
