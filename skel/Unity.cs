// Throw-away skeleton: declarations only, replaced by the real classes.
using System.Collections.Generic;
namespace UnityEngine
{
public class Object
{
	public static void DontDestroyOnLoad(Object target) { }
}
}
namespace UnityEngine
{
public class Component : Object
{
	public GameObject gameObject { get; set; }
	public Transform transform { get; set; }
	public T GetComponent<T>() { return default; }
	public void SendMessage(string methodName) { }
	public void SendMessage(string methodName, object value) { }
}
}
namespace UnityEngine
{
public class MonoBehaviour : Component
{
}
}
namespace UnityEngine
{
public sealed class GameObject : Object
{
	public GameObject() { }
	public GameObject(string name) { }
	public Transform transform { get; set; }
	public T AddComponent<T>() where T : Component { return default; }
	public T GetComponent<T>() { return default; }
	public void SendMessage(string methodName) { }
	public void SetActive(bool value) { }
	public Component AddComponent(System.Type componentType) { return default; }
	public bool activeSelf { get; set; }
	public void SendMessage(string methodName, object value) { }
	public string name;
}
}
namespace UnityEngine
{
public class Transform : Component
{
	public Vector3 position { get; set; }
	public Vector3 localScale { get; set; }
	public Vector3 localEulerAngles { get; set; }
	public void Translate(Vector3 translation, Space relativeTo) { }
}
}
namespace UnityEngine
{
public enum Space
{
	World
}
}
namespace UnityEngine
{
public class BoxCollider : Component
{
	public Vector3 size { get; set; }
}
}
namespace UnityEngine
{
public class Camera : Component
{
	public static Camera main { get; set; }
}
}
namespace UnityEngine
{
public class Texture : Object
{
}
}
namespace UnityEngine
{
public struct Vector2
{
	public float x;
	public float y;
	public Vector2(float x, float y) { }
	public static Vector2 zero { get; set; }
	public float magnitude { get; set; }
	public static Vector2 operator *(Vector2 a, float d) { return default; }
	public static implicit operator Vector3(Vector2 v) { return default; }
}
}
namespace UnityEngine
{
public struct Vector3
{
	public float x;
	public float y;
	public float z;
	public Vector3(float x, float y) { }
	public Vector3(float x, float y, float z) { }
	public static Vector3 zero { get; set; }
	public static Vector3 one { get; set; }
	public static Vector3 up { get; set; }
	public static Vector3 operator *(Vector3 a, float d) { return default; }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return default; }
	public static float Distance(Vector3 a, Vector3 b) { return default; }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return default; }
}
}
namespace UnityEngine
{
public struct Color
{
	public Color(float r, float g, float b, float a) { }
	public static Color black { get; set; }
	public static Color clear { get; set; }
	public static Color Lerp(Color a, Color b, float t) { return default; }
}
}
namespace UnityEngine
{
public static class Mathf
{
	public const float PI = 3.1415927f;
	public static float Sin(float f) { return default; }
	public static float Cos(float f) { return default; }
}
}
namespace UnityEngine
{
public static class Random
{
	public static float Range(float min, float max) { return default; }
	public static int Range(int min, int max) { return default; }
	public static float value { get; set; }
	public static int seed { get; set; }
}
}
namespace UnityEngine
{
public static class Time
{
	public static float deltaTime { get; set; }
}
}
namespace UnityEngine
{
public static class Debug
{
	public static void Log(object message) { }
}
}
namespace UnityEngine
{
public static class Application
{
	public static void LoadLevel(int index) { }
	public static int requestedLevel;
}
}
namespace UnityEngine
{
public static class PlayerPrefs
{
	public static string GetString(string key, string defaultValue) { return default; }
	public static void SetString(string key, string value) { }
	public static int GetInt(string key, int defaultValue) { return default; }
	public static void SetInt(string key, int value) { }
	public static float GetFloat(string key) { return default; }
	public static float GetFloat(string key, float defaultValue) { return default; }
	public static void SetFloat(string key, float value) { }
	public static void Save() { }
	public static void DeleteAll() { }
}
}
namespace UnityEngine
{
public static class Input
{
	public static Vector3 mousePosition;
}
public static class PlayerLoop
{
	public static void RunFrame(float deltaTime) { }
	public static void Clear() { }
}
}
