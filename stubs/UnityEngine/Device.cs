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

	// No keyboard or mouse is attached; the touch screen has the fingers that the host presses, drags and lifts. A touch
	// is Began in the first frame after it is pressed, Moved in the first frame after a drag, Stationary otherwise, and
	// Ended in the first frame after it is lifted; it is gone after that frame. As on Unity's touch screens, mousePosition
	// is the point of the last touch (kept after it lifts), or of the last tap that the UI took (Tap).
	public sealed class Input
	{
		private static readonly System.Collections.Generic.List<Touch> s_Touches = new System.Collections.Generic.List<Touch>();
		private static Vector3 s_Pointer = Vector3.zero;

		public static Vector3 mousePosition { get { return s_Pointer; } }
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch[] touches { get { return s_Touches.ToArray(); } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= s_Touches.Count)
			{
				throw new ArgumentException("Index out of bounds.");
			}
			return s_Touches[index];
		}
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }

		/// <summary>A finger touches the screen at the point (pixels from the lower left).</summary>
		public static void PressTouch(int fingerId, Vector2 position)
		{
			s_Pointer = position;
			s_Touches.RemoveAll((t) => t.fingerId == fingerId);
			s_Touches.Add(new Touch { fingerId = fingerId, position = position, phase = TouchPhase.Began });
		}

		/// <summary>The finger, still down, moves to the point.</summary>
		public static void DragTouch(int fingerId, Vector2 position)
		{
			int i = s_Touches.FindIndex((t) => t.fingerId == fingerId && t.phase != TouchPhase.Ended);
			if (i >= 0)
			{
				s_Pointer = position;
				s_Touches[i] = new Touch { fingerId = fingerId, position = position, phase = s_Touches[i].phase == TouchPhase.Began ? TouchPhase.Began : TouchPhase.Moved };
			}
		}

		/// <summary>The finger leaves the screen.</summary>
		public static void ReleaseTouch(int fingerId)
		{
			int i = s_Touches.FindIndex((t) => t.fingerId == fingerId && t.phase != TouchPhase.Ended);
			if (i >= 0)
			{
				s_Touches[i] = new Touch { fingerId = fingerId, position = s_Touches[i].position, phase = TouchPhase.Ended };
			}
		}

		/// <summary>A finger taps the point on a widget, which NGUI's UICamera takes (the host sends its click): the touch
		/// goes to the UI only, and the pointer is left there.</summary>
		public static void Tap(Vector2 position)
		{
			s_Pointer = position;
		}

		// At the end of a frame: ended touches are gone, the others stand still until they move again.
		internal static void EndFrame()
		{
			s_Touches.RemoveAll((t) => t.phase == TouchPhase.Ended);
			for (int i = 0; i < s_Touches.Count; i++)
			{
				s_Touches[i] = new Touch { fingerId = s_Touches[i].fingerId, position = s_Touches[i].position, phase = TouchPhase.Stationary };
			}
		}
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
