// Stand-ins for the engine's device and runtime services: screen, platform, time, input, random
// numbers, resources, layers and the log. The host sets the screen, the platform and the input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public static class Screen
	{
		public static int width = 768;
		public static int height = 1024;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// Raised by Quit; the host ends the program when it sees it.
		public static bool quitRequested;

		public static void Quit() { quitRequested = true; }
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }
	}

	public struct Touch
	{
		public Touch(TouchPhase phase, Vector2 position) { this.phase = phase; this.position = position; }

		public TouchPhase phase { get; private set; }

		public Vector2 position { get; private set; }
	}

	// Holds what the host set for one frame.
	public static class Input
	{
		static bool mouseDown;
		static KeyCode keyDown;

		public static Vector3 mousePosition { get; private set; }

		public static Touch[] touches { get; private set; } = new Touch[0];

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }

		public static void Click(Vector3 position)
		{
			mouseDown = true;
			mousePosition = position;
		}

		public static void SetTouches(params Touch[] t) { touches = t; }

		public static void PressKey(KeyCode key) { keyDown = key; }

		internal static void Clear()
		{
			mouseDown = false;
			keyDown = KeyCode.None;
			touches = new Touch[0];
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>
		/// Never returns max, since NextDouble stays below 1, whereas Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	// A path names a file under Resources beside the program, without its extension.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(file);
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Length == 0)
				return null;
			// Any matching file gives a Texture2D named by the path, where Unity loads the asset
			// as its own type.
			return new Texture2D { name = path };
		}

		public static void UnloadUnusedAssets() { }

		public static void UnloadAsset(Object asset) { }
	}

	public static class LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

		public static int NameToLayer(string layerName)
		{
			int layer;
			if (!layers.TryGetValue(layerName, out layer))
				layers[layerName] = layer = 8 + layers.Count;
			return layer;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine("ERROR : " + message); }

		public static void DrawRay(Vector3 start, Vector3 dir) { Console.Error.WriteLine("Ray from " + start + " along " + dir); }
	}
}
