// Stand-in of the Unity engine: script attributes, Android bridge, Profiler, clipboard (TextEditor, GUIContent).
using System;

namespace UnityEngine
{
	public sealed class SerializeField : Attribute
	{
	}

	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	// Java is not here, as in the engine off Android: the bridge answers with defaults, and an object it hands back is
	// an empty one of its own, whose calls do nothing in turn.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public void Call(string methodName, params object[] args)
		{
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			return Empty<ReturnType>();
		}

		public void CallStatic(string methodName, params object[] args)
		{
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			return Empty<ReturnType>();
		}

		public void Set<FieldType>(string fieldName, FieldType val)
		{
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return Empty<FieldType>();
		}

		private static T Empty<T>()
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default(T);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public delegate void AndroidJavaRunnable();

	// Memory figures of this process's managed heap.
	public sealed class Profiler
	{

		public static uint GetMonoHeapSize()
		{
			return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes);
		}

		public static uint GetMonoUsedSize()
		{
			return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false));
		}

		public static uint GetTotalAllocatedMemory()
		{
			// Here this returns the same managed-heap figure as GetMonoUsedSize, whereas Unity
			// reports the memory held by its own native allocators.
			return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false));
		}

		public static uint GetTotalReservedMemory()
		{
			return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().TotalCommittedBytes);
		}

		public static uint GetTotalUnusedReservedMemory()
		{
			long unused = GC.GetGCMemoryInfo().TotalCommittedBytes - GC.GetTotalMemory(false);
			return (uint)Math.Max(0L, Math.Min(uint.MaxValue, unused));
		}
	}

	public class GUIContent
	{

		public GUIContent(string text)
		{
			this.text = text;
		}

		public string text { get; set; } = "";
	}

	/// <summary>
	/// The copy buffer is only a static string inside this process, whereas Unity's
	/// systemCopyBuffer reads and writes the operating system's clipboard.
	/// </summary>
	public sealed class GUIUtility
	{
		// The system clipboard of this process.
		public static string systemCopyBuffer { get; set; } = "";
	}

	public class TextEditor
	{
		private int m_SelectStart;
		private int m_SelectEnd;

		public GUIContent content { get; set; } = new GUIContent("");

		public void SelectAll()
		{
			m_SelectStart = 0;
			m_SelectEnd = (content.text ?? "").Length;
		}

		public string SelectedText
		{
			get
			{
				string t = content.text ?? "";
				int a = Math.Min(m_SelectStart, t.Length);
				int b = Math.Min(m_SelectEnd, t.Length);
				return t.Substring(Math.Min(a, b), Math.Abs(b - a));
			}
		}

		public void Copy()
		{
			GUIUtility.systemCopyBuffer = SelectedText;
		}
	}
}
