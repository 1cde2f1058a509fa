// Stand-in of the Unity engine: Screen, Input, SystemInfo (what a device would report; no device here).
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public sealed class Screen
	{
		private static int s_Width = 1280;
		private static int s_Height = 720;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_Width = width;
			s_Height = height;
		}
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	// No keyboard, mouse or touch screen is attached: nothing is pressed.
	public sealed class Input
	{
		private static readonly Touch[] s_NoTouches = new Touch[0];

		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return s_NoTouches; } }

		public static Touch GetTouch(int index)
		{
			throw new ArgumentException("Index out of bounds.");
		}
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		F1 = 282,
		F2 = 283,
		Mouse0 = 323
	}

	public enum DeviceType
	{
		Unknown = 0,
		Handheld = 1,
		Console = 2,
		Desktop = 3
	}

	public sealed class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }

		// Stable for this machine and user, as Unity's is for a device.
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}

		// There is no graphics device to render into.
		public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
		{
			return false;
		}
	}
}
