// Stand-in for the Unity engine: the few members the game scripts call. Objects, components and
// messages (Awake on AddComponent, then whatever the host sends), the console for Debug, a Text
// label, and the Java bridge, which here stands in for the device: its default locale is the
// process's current culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object p_obj)
		{
			GameObject gameObject = p_obj as GameObject;
			if (gameObject != null)
				gameObject.SendMessage("OnDestroy");
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;
	}

	public class GameObject : Object
	{
		List<MonoBehaviour> m_components = new List<MonoBehaviour>();

		public bool activeSelf { get; private set; } = true;

		public GameObject(string p_name)
		{
			name = p_name;
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.name = name;
			component.gameObject = this;
			m_components.Add(component);
			Send(component, "Awake");
			return component;
		}

		// Calls the method, public or not, on each component that has it.
		public void SendMessage(string p_method)
		{
			foreach (MonoBehaviour component in m_components.ToArray())
				Send(component, p_method);
		}

		public void SetActive(bool p_value)
		{
			activeSelf = p_value;
		}

		static void Send(MonoBehaviour p_component, string p_method)
		{
			for (Type type = p_component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(p_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (method != null)
				{
					method.Invoke(p_component, null);
					return;
				}
			}
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string p_text)
		{
			text = p_text;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object p_message) { Console.WriteLine(p_message); }
		public static void LogWarning(object p_message) { Console.WriteLine("Warning: " + p_message); }
		public static void LogFormat(string p_format, params object[] p_args) { Console.WriteLine(p_format, p_args); }
		public static void LogErrorFormat(string p_format, params object[] p_args) { Console.WriteLine("Error: " + p_format, p_args); }
	}

	public class AndroidJavaObject : IDisposable
	{
		CultureInfo m_locale;

		internal AndroidJavaObject(CultureInfo p_locale)
		{
			m_locale = p_locale;
		}

		public T Call<T>(string p_method)
		{
			if (m_locale.Name == "")
				throw new InvalidOperationException("The device has no locale");
			switch (p_method)
			{
				case "getCountry": return (T)(object)new RegionInfo(m_locale.Name).TwoLetterISORegionName;
				case "getLanguage": return (T)(object)m_locale.TwoLetterISOLanguageName;
				case "getISO3Language": return (T)(object)m_locale.ThreeLetterISOLanguageName;
			}
			throw new MissingMethodException("java.util.Locale", p_method);
		}

		// Drops the reference that stands for the Java one.
		public void Dispose()
		{
			m_locale = null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string p_className) : base(null)
		{
			if (p_className != "java.util.Locale")
				throw new TypeLoadException("Java class not found: " + p_className);
		}

		public T CallStatic<T>(string p_method)
		{
			if (p_method != "getDefault")
				throw new MissingMethodException("java.util.Locale", p_method);
			return (T)(object)new AndroidJavaObject(CultureInfo.CurrentCulture);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
