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
		public static bool fullScreen { get; set; }
		public static float dpi { get { return 96f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_Width = width;
			s_Height = height;
			Screen.fullScreen = fullscreen;
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			SetResolution(width, height, fullscreen);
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
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	// No keyboard, mouse or touch screen is attached: nothing is pressed.
	public sealed class Input
	{
		private static readonly Touch[] s_NoTouches = new Touch[0];

		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return s_NoTouches; } }
		public static bool anyKey { get { return false; } }
		public static bool anyKeyDown { get { return false; } }
		public static bool multiTouchEnabled { get; set; } = true;

		public static Touch GetTouch(int index)
		{
			throw new ArgumentException("Index out of bounds.");
		}

		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetKey(string name) { return false; }
		public static bool GetKeyDown(string name) { return false; }
		public static bool GetKeyUp(string name) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Clear = 12,
		Return = 13,
		Pause = 19,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Insert = 277,
		Home = 278,
		End = 279,
		PageUp = 280,
		PageDown = 281,
		F1 = 282,
		F2 = 283,
		F3 = 284,
		F4 = 285,
		F5 = 286,
		F6 = 287,
		F7 = 288,
		F8 = 289,
		F9 = 290,
		F10 = 291,
		F11 = 292,
		F12 = 293,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
		Mouse3 = 326,
		Mouse4 = 327,
		Mouse5 = 328,
		Mouse6 = 329,
		JoystickButton0 = 330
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
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }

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
