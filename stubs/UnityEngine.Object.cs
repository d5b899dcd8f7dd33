// Stand-in for the Unity engine: objects, components and the scene that the player loop runs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		/// <summary>
		/// Removal takes effect at once and sends no OnDestroy, unlike Unity, which destroys the
		/// object after the current frame's updates.
		/// </summary>
		public static void Destroy(GameObject gameObject)
		{
			GameObject.scene.Remove(gameObject);
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			gameObject.destroyed = true;
		}

		// Scenes are not loaded, so every object outlives them already.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = (object)a == null || a.destroyed;
			bool bIsNull = (object)b == null || b.destroyed;
			if (aIsNull || bIsNull)
				return aIsNull && bIsNull;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public string name;
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Awake runs at once; Start waits for the next frame.
		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.gameObject = this;
			components.Add(component);
			// Awake runs even on an inactive object, unlike Unity, which waits until the object is
			// first activated.
			PlayerLoop.Call(component, "Awake", null);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T)
					return (T)(object)component;
			return default(T);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			// Components without the method are skipped silently, unlike Unity's default, which
			// logs an error when no component receives the message.
			foreach (Component component in components.ToArray())
				PlayerLoop.Call(component, methodName, value);
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += translation;
		}
	}

	public enum Space
	{
		World
	}

	public class BoxCollider : Component
	{
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class Camera : Component
	{
		internal static Camera _main;

		public static Camera main
		{
			get
			{
				// A missing camera is made here, unlike Unity, which returns null when no enabled
				// camera is tagged MainCamera.
				if (_main == null)
					_main = new GameObject("Main Camera").AddComponent<Camera>();
				return _main;
			}
		}
	}

	public class Texture : Object
	{
	}

	/// <summary>
	/// The host's side of the engine: one RunFrame a frame, Clear between tests.
	/// </summary>
	public static class PlayerLoop
	{
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			// What is made during the frame waits for the next one.
			List<Component> frame = new List<Component>();
			foreach (GameObject gameObject in GameObject.scene.ToArray())
				frame.AddRange(gameObject.components);
			foreach (Component component in frame)
			{
				if (IsRunning(component) && !component.started)
				{
					component.started = true;
					Call(component, "Start", null);
				}
			}
			foreach (Component component in frame)
			{
				if (IsRunning(component) && component.started)
					Call(component, "Update", null);
			}
		}

		public static void Clear()
		{
			foreach (GameObject gameObject in GameObject.scene.ToArray())
				Object.Destroy(gameObject);
			Camera._main = null;
			Application.requestedLevel = -1;
			Input.mousePosition = Vector3.zero;
		}

		static bool IsRunning(Component component)
		{
			return !component.destroyed && component.gameObject.activeSelf;
		}

		// Finds the method as the engine does, public or not, the most-derived declaration first.
		internal static void Call(Component component, string methodName, object value)
		{
			Type type = component.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, methodName), out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == methodName);
				methods[(type, methodName)] = method;
			}
			if (method != null)
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length > 0 ? new object[] { value } : null, null);
		}
	}
}
