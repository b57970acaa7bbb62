// A stand-in for the Unity engine, which cannot run here: only the members that the game's scripts,
// the example and the tests call, doing what the engine does with them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}

	public class Font : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		private Transform m_parent = null;
		private List<Transform> m_children = new List<Transform>();

		/// <summary>
		/// The direct child of that name, or null.
		/// </summary>
		public Transform Find(string childName)
		{
			return m_children.Find(child => child.gameObject.name == childName);
		}

		public void SetParent(Transform parent)
		{
			if (m_parent != null)
			{
				m_parent.m_children.Remove(this);
			}
			m_parent = parent;
			if (parent != null)
			{
				parent.m_children.Add(this);
			}
		}
	}

	public class GameObject : Object
	{
		private List<Component> m_components = new List<Component>();

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Calls the new component's Awake at once, as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (awake != null)
			{
				awake.Invoke(component, null);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in m_components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Random
	{
		private static System.Random m_random = new System.Random();

		/// <summary>
		/// min is included, max is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return m_random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// The engine's Resources folder is the folder Resources under the program's base folder.
	/// </summary>
	public static class Resources
	{
		private static string FullPath(string path)
		{
			return Path.Combine(AppContext.BaseDirectory, "Resources", path);
		}

		/// <summary>
		/// A TextAsset read from Resources/path with any extension, or null where there is none.
		/// </summary>
		public static Object Load(string path)
		{
			string fullPath = FullPath(path);
			string folder = Path.GetDirectoryName(fullPath);
			if (!Directory.Exists(folder))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(folder, Path.GetFileName(fullPath) + ".*"))
			{
				return new TextAsset() { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
			}
			return null;
		}

		/// <summary>
		/// One T for each file in the folder Resources/path, named after the file.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			List<T> assets = new List<T>();
			string folder = FullPath(path);
			if (Directory.Exists(folder))
			{
				foreach (string file in Directory.GetFiles(folder))
				{
					assets.Add(new T() { name = Path.GetFileNameWithoutExtension(file) });
				}
			}
			return assets.ToArray();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}
}
