// Stand-in for the Unity engine (UnityEngine): plain values and services the scripts call: Vector3, Color,
// Color32, Random, Debug, Application. Written from the scripts' calls and Unity's documented behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Random
	{
		static System.Random rnd = new System.Random();

		/// <summary>Seeds the generator (a run that must repeat itself).</summary>
		public static void InitState(int seed) { rnd = new System.Random(seed); }

		/// <summary>An int from min up to max, max excluded; min == max gives min.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
	}

	public static class Debug
	{
		/// <summary>Where the log goes; nowhere unless the host says.</summary>
		public static Action<string> logWriter;

		public static void Log(object message) { logWriter?.Invoke(message?.ToString()); }

		public static void LogError(object message)
		{
			Engine.listErrors.Add(message?.ToString());
			logWriter?.Invoke("error: " + message);
		}

		public static void LogException(Exception e) { LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>The machine's own platform.</summary>
		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsMacOS()) { return RuntimePlatform.OSXPlayer; }
				if (OperatingSystem.IsWindows()) { return RuntimePlatform.WindowsPlayer; }
				return RuntimePlatform.LinuxPlayer;
			}
		}

		/// <summary>The player quits: OnApplicationQuit goes to every behaviour.</summary>
		public static void Quit()
		{
			foreach (GameObject go in new List<GameObject>(Scene.all()))
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb) { mb.callByName("OnApplicationQuit", null, false); }
				}
			}
		}
	}
}
