// Stand-in of the YunvaIM voice and messaging SDK: the SDK's singleton component, made on first use on its own GameObject.
using UnityEngine;

namespace YunvaIM
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		private static T s_Instance;

		public static T instance
		{
			get
			{
				if (s_Instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					s_Instance = go.AddComponent<T>();
				}
				return s_Instance;
			}
		}
	}
}
