/*
 * Log and LogError print with the current time appended, but only when running in the Windows
 * editor, and LogWarning discards its input; Awake stores the component in Instance and keeps it
 * across scene loads.
 */
using UnityEngine;

public class DebugUtil : MonoBehaviour
{
    public static DebugUtil Instance;
    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);
    }
    public static void Log(string newString)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Debug.Log(newString + "   " + System.DateTime.Now);
        }
    }
    public static void LogWarning(string newString)
    {

    }
    public static void LogError(string newString)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Debug.LogError(newString + "   " + System.DateTime.Now);
        }
    }
}
