// Stand-in for the Unity engine: frame time, log, level requests and the mouse, set by the host.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// Scenes are not written: LoadLevel only records the level asked for, and the host reads it.
	/// </summary>
	public static class Application
	{
		public static int requestedLevel = -1;

		public static void LoadLevel(int index)
		{
			requestedLevel = index;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}
}
